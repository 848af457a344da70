namespace Retail.Util
{
    /// <summary>
    /// 코드 값 모음
    /// </summary>
    public class DataFormat
    {
        /// <summary>품목 형태 (Item.ItemType)</summary>
        public class ITEMTYPE
        {
            public const string BOX = "I0105";
            public const string SET = "I0106";
            public const string STYLE = "I0107";
        }
    }
}
