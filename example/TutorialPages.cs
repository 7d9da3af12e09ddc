using UnityEngine;

/// <summary>
/// The in-level tutorials' pages, as the inspector holds them: text key, OK button, the cells each
/// page lets the player paint or cross, its arrows and which hiders it takes away. A page's cells
/// are written "x,y", "x,y1-y2" or "x1-x2,y", separated by spaces.
/// </summary>
public static class TutorialPages
{
    static Tutorial_Settings Page(string key, bool ok, string paint = "", string cross = "", bool stillArrow = false)
    {
        Tutorial_Settings page = new Tutorial_Settings { textKey = key, okButton = ok };
        Mark(page.OkAvaliable, paint);
        Mark(page.CrossAvaliable, cross);
        page.offHider = new[] { paint.Length > 0 || cross.Length > 0, ok, false, false };
        Vector3 a = new Vector3(0, 1.5f, 0), b = new Vector3(0, 1.8f, 0);
        page.A = stillArrow
            ? new[] { new Arrow { arrowPoints = new[] { a }, arrowUIPoints = new[] { new Vector2(0, 300) } } }
            : new[] { Moving(a, b), Moving(-a, -b) };
        return page;
    }

    static Arrow Moving(Vector3 a, Vector3 b)
    {
        return new Arrow { arrowPoints = new[] { a, b, a, b }, arrowUIPoints = new[] { new Vector2(0, 300), new Vector2(0, 340) } };
    }

    static void Mark(bool[] cells, string spec)
    {
        foreach (string part in spec.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            string[] xy = part.Split(',');
            int[] xs = Range(xy[0]), ys = Range(xy[1]);
            for (int x = xs[0]; x <= xs[1]; x++)
                for (int y = ys[0]; y <= ys[1]; y++)
                    cells[y + x * 10] = true;
        }
    }

    static int[] Range(string s)
    {
        string[] ends = s.Split('-');
        return new[] { int.Parse(ends[0]), int.Parse(ends[ends.Length - 1]) };
    }

    static Tutorial_Settings[] Pages(string prefix, params Tutorial_Settings[] pages)
    {
        for (int i = 0; i < pages.Length; i++) pages[i].textKey = prefix + i;
        return pages;
    }

    /// <summary>The desktop's first level, in the order shown; page 9 is inserted by the script itself.</summary>
    static Tutorial_Settings[] PremShown()
    {
        return Pages("tutorial_txt_prem_",
            Page("", true), Page("", true), Page("", true), Page("", true, "", "", true),
            Page("", false, "5,0-9", "", true), Page("", true, "", "", true), Page("", false, "6,0-1", "", true),
            Page("", false, "", "6,2", true), Page("", false, "6,3-9", "", true), Page("", true),
            Page("", false, "1-5,3"), Page("", false, "7,6"), Page("", true), Page("", false, "1-4,7 7-8,7"),
            Page("", false, "2-4,6 3-4,8", "4,2"), Page("", true), Page("", false, "", "1-3,2 7-8,2 1-3,1"),
            Page("", true), Page("", true), Page("", true));
    }

    public static Tutorial_Settings[] PremLevel0()
    {
        Tutorial_Settings[] shown = PremShown();
        Tutorial_Settings[] pages = new Tutorial_Settings[21];
        for (int i = 0; i < 9; i++) pages[i] = shown[i];
        for (int i = 9; i < 19; i++) pages[i] = shown[i + 1];
        pages[19] = pages[20] = Page("tutorial_txt_prem_19", true);
        return pages;
    }

    public static Tutorial_Settings PremLevel0Extra() { return PremShown()[9]; }

    /// <summary>The phone's first level.</summary>
    public static Tutorial_Settings[] FreeLevel0()
    {
        return Pages("tutorial_txt_free0_",
            Page("", true), Page("", true), Page("", true), Page("", true), Page("", true),
            Page("", false, "5,0-9"), Page("", true), Page("", false, "6,0-1"), Page("", true),
            Page("", false, "", "6,2"), Page("", false, "6,3-9"), Page("", true), Page("", false, "7,2", "7,2"),
            Page("", true), Page("", false, "7,6"), Page("", false, "1-4,7 7-8,7"), Page("", false, "2-4,6 3-4,8"),
            Page("", true), Page("", false, "", "0-4,0 7-9,0"), Page("", true), Page("", true), Page("", true),
            Page("", true), Page("", true));
    }

    /// <summary>The second level: paint the picture's posts, use the hint it gives, get one from the shop.</summary>
    public static Tutorial_Settings[] FreeLevel1()
    {
        return Pages("tutorial_txt_free1_",
            Page("", true), Page("", false, "4-5,1-8 1-3,4-5 6-8,4-5 1-3,7 6-8,7"), Page("", true),
            Page("", false), Page("", true), Page("", true), Page("", false), Page("", false), Page("", false),
            Page("", false), Page("", true), Page("", true), Page("", true), Page("", true));
    }

    /// <summary>The first level of the second world: three pages to read.</summary>
    public static Tutorial_Settings[] FreeLevel6()
    {
        return Pages("tutorial_txt_free6_", Page("", true), Page("", true), Page("", true), Page("", true));
    }
}
