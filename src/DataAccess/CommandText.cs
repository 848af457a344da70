/*
 * Each constant holds exactly its own name, so code can name these procedures through the compiler
 * and compare a command's CommandText against them instead of against typed-out strings.
 */
namespace Retail.DataAccess
{
    /// <summary>
    /// 결과를 이름으로 가려 읽는 저장 프로시저 이름
    /// </summary>
    public class CommandText
    {
        public const string sp_PB_ItemByBarcode_Get = "sp_PB_ItemByBarcode_Get";
        public const string sp_PB_ItemManufacture_Get = "sp_PB_ItemManufacture_Get";
        public const string sp_PB_Item_Get = "sp_PB_Item_Get";
        public const string sp_PB_Item_GetList = "sp_PB_Item_GetList";
        public const string sp_PB_Item_GetListDetail = "sp_PB_Item_GetListDetail";
        public const string sp_PB_Item_GetList_Search = "sp_PB_Item_GetList_Search";
        public const string sp_PB_Item_GetMasterList = "sp_PB_Item_GetMasterList";
    }
}
