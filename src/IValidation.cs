/// <summary>
/// Checks the painted board against the clues.
/// </summary>
public interface IValidation
{
    void fValidate();
}
