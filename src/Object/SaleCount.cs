namespace Retail.Object
{
    /// <summary>
    /// 이 POS가 저장한 전표 종류별 건수. 전표 저장(DLPOSH.SaveData)이 센다
    /// </summary>
    public class SaleCount
    {
        public int LayAway { get; set; }
        public int Order { get; set; }
        public int Purchase { get; set; }
        public int Rental { get; set; }
        public int Reserve { get; set; }
        public int SaleBasic { get; set; }
    }
}
