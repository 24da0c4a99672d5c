// Replacement for Aspose.Words.Replacing's FindReplaceOptions (added for 094): a find and replace's direction and
// case (not matched by default).
namespace Aspose.Words.Replacing
{
    public class FindReplaceOptions
    {
        public FindReplaceOptions(FindReplaceDirection direction)
        {
            Direction = direction;
        }

        public FindReplaceDirection Direction { get; set; }

        public bool MatchCase { get; set; }
    }
}
