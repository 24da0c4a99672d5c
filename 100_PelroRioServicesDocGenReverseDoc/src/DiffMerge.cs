namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    /// <summary>
    /// Kinds of edit step used when comparing two texts.
    /// </summary>
    public enum Action
    {
        Equal,
        Delete,
        Insert,
        None,
        Replace,
    }

    /// <summary>
    /// Units a text comparison can split on.
    /// </summary>
    public enum Mode
    {
        Character,
        Tag,
        Whitespace,
        Entity,
    }
}
