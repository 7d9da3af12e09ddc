using System;

/// <summary>
/// The pack and level after which a dialogue plays.
/// </summary>
[Serializable]
public class DialogueTime
{
    public int pack;
    public int level;
}
