/// <summary>
/// A paged screen that Swipe turns.
/// </summary>
public interface ISwipe
{
    void fNextPage();
    void fPreviousPage();
}
