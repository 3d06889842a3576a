namespace CyleLio
{
    /// <summary>
    /// VALRETECForm 声明的皮肤窗体字段的类型；没有成员被调用。
    /// </summary>
    public class SkinForm
    {
    }
}
