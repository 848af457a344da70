namespace Retail.Object
{
    /// <summary>
    /// Value Object의 저장 상태. 화면과 DL 클래스마다 쓰는 이름이 달라 모두 둔다.
    /// </summary>
    public enum E_RowState
    {
        None, Normal, Original, Origin, OriginalRow, Unchanged, UNCHANGED, NoChanged, Identical,
        Added, Add, AddedModified, Insert, INSERT, Inserted, INSERTED, InsertRow, I, New, NewRow, Created,
        Modified, Modify, Update, UPDATE, Updated, EDIT_UPDATED, U,
        Deleted, Delete, DELETE, D, Remove,
        Select, SELECT, Selected, Search, Query, Show, Viewed, Loaded, ReadOnly, R, DataSource, Extracted, Saved
    }
}
