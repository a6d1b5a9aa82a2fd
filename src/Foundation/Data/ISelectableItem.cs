namespace TS.Foundation.Data
{
    /// <summary>
    /// An item that TSListBoxView can select; the library's callers implement it.
    /// </summary>
    public interface ISelectableItem
    {
        bool IsSelected { get; set; }
    }
}
