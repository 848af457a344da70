namespace Retail.Object
{
    /// <summary>화면 언어</summary>
    public enum E_Language { English, Korean }
}
