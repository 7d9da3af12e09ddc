/// <summary>
/// A line queued for the booster's check: index 0 for a row, 1 for a column, and the line.
/// </summary>
public class TargetToCheck
{
    public int index;
    public int value;

    public TargetToCheck(int index, int value)
    {
        this.index = index;
        this.value = value;
    }
}
