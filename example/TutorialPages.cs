/// <summary>
/// The in-level tutorials' pages, as the inspector holds them: text key, OK button, the cells each
/// page allows, arrows and hiders.
/// </summary>
public static class TutorialPages
{
    static Tutorial_Settings[] Blank(int count)
    {
        Tutorial_Settings[] pages = new Tutorial_Settings[count];
        for (int i = 0; i < count; i++) pages[i] = new Tutorial_Settings { textKey = "tutorial_txt_page", A = new Arrow[0] };
        return pages;
    }

    public static Tutorial_Settings[] FreeLevel0() { return Blank(24); }
    public static Tutorial_Settings[] FreeLevel1() { return Blank(14); }
    public static Tutorial_Settings[] FreeLevel6() { return Blank(4); }
    public static Tutorial_Settings[] PremLevel0() { return Blank(21); }
    public static Tutorial_Settings PremLevel0Extra() { return Blank(1)[0]; }
}
