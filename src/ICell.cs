/// <summary>
/// A cell's painting behaviour: GriddleCellPainter on desktops, GriddleCellPainterMobile on phones.
/// </summary>
public interface ICell
{
    void fLoadProgress();
    void OnMouseOver();
    void fLetsPaint(float timeout);
    void fLetsPaintToltip(float timeout);
    void fCheck();
}
