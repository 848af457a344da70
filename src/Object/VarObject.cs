namespace Retail.Object
{
    /// <summary>
    /// 로그인 후 화면이 읽어 두는 공통 정보
    /// </summary>
    public class VarObject
    {
        private VarObject()
        {
        }

        public static BasInfo g_BasInfo = new BasInfo();
        public static CategoryInfo g_CategoryInfo = new CategoryInfo();
        public static EmployeeInfo g_EmployeeInfo = new EmployeeInfo();
        public static StoreInfo g_StoreInfo = new StoreInfo();
    }
}
