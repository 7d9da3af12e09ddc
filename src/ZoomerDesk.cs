/// <summary>
/// The clue panels: the row clues on the left and the column clues above.
/// </summary>
public enum ZoomerDesk
{
    LEFT,
    UP
}
