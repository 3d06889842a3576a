/*
 * Declares an empty public class that has no members or behavior.
 */
namespace VALRETECResourceLib
{
    public class ValretecResourceLibPlaceholder
    {
    }
}
