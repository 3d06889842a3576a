/*
 * Stand-in for the RD program BTDRDService.jar that RaltaVik's RDManager runs (the real program
 * is not available here). It decodes its Base64 JSON argument, creates dataPath, and every three
 * seconds prints one "-Info{...}" line until it is ended: RDState 2 (running), DataState true,
 * TotalSpace = Size, UsedSpace = what dataPath holds, FreeSpace = the rest, all in MB.
 */
import java.io.IOException;
import java.nio.charset.StandardCharsets;
import java.nio.file.Files;
import java.nio.file.Path;
import java.nio.file.Paths;
import java.util.Base64;
import java.util.regex.Matcher;
import java.util.regex.Pattern;
import java.util.stream.Stream;

public class BTDRDService {
    public static void main(String[] args) throws Exception {
        String json = new String(Base64.getDecoder().decode(args[0]), StandardCharsets.UTF_8);
        Path dataPath = Paths.get(field(json, "dataPath"));
        long size = Long.parseLong(field(json, "Size"));
        Files.createDirectories(dataPath);
        while (true) {
            long used = usedBytes(dataPath) / (1024 * 1024);
            System.out.println("-Info{\"RDState\":2,\"DataState\":true,\"TotalSpace\":" + size
                    + ",\"UsedSpace\":" + used + ",\"FreeSpace\":" + (size - used) + "}");
            Thread.sleep(3000);
        }
    }

    /** The value of a top-level string or number field of the flat JSON object that RaltaVik sends. */
    static String field(String json, String name) {
        Matcher m = Pattern.compile("\"" + name + "\":(\"((?:[^\"\\\\]|\\\\.)*)\"|(-?\\d+))").matcher(json);
        if (!m.find()) throw new IllegalArgumentException("no " + name + " in " + json);
        return m.group(2) != null ? m.group(2).replace("\\\\", "\\").replace("\\\"", "\"") : m.group(3);
    }

    static long usedBytes(Path dir) throws IOException {
        try (Stream<Path> files = Files.walk(dir)) {
            return files.filter(Files::isRegularFile).mapToLong(p -> p.toFile().length()).sum();
        }
    }
}
