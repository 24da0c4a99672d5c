using System.Linq;

namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    /// <summary>
    /// A match between two original indexes
    /// </summary>
    public class Match
    {
        /// <summary>
        /// The size of the match
        /// </summary>
        public int Size { get; set; }

        /// <summary>
        /// The start index in old
        /// </summary>
        public int StartInOld { get; set; }

        /// <summary>
        /// The start index in new
        /// </summary>
        public int StartInNew { get; set; }

        /// <summary>
        /// Creates a new match
        /// </summary>
        /// <param name="startInOld"></param>
        /// <param name="startInNew"></param>
        /// <param name="size"></param>
        public Match(int startInOld, int startInNew, int size)
        {
            // Arguments come in old, new, size order, unlike the property declaration order.
            // Swapping the first two silently mirrors the match.
            this.StartInOld = startInOld;
            this.StartInNew = startInNew;
            this.Size = size;
        }

        /// <summary>
        /// The end index in the old file
        /// </summary>
        public int EndInOld
        {
            // The end is exclusive: a match starting at 4 with Size 3 covers indexes 4, 5 and 6,
            // and EndInOld is 7.
            get { return this.StartInOld + this.Size; }
        }

        /// <summary>
        /// The end index in the new file
        /// </summary>
        public int EndInNew
        {
            // The same exclusive rule applies on the new side. A Size of 0 gives an end equal to
            // the start, an empty run.
            get { return this.StartInNew + this.Size; }
        }
    }
    
    /// <summary>
    /// Options to consider when matching
    /// </summary>
    /// <remarks>This is a struct - any type that are referenced directly must be updated</remarks>
    internal struct MatchOptions
    {
        /// <summary>
        /// The block size, determines how far from the diagonal in the DiffGraph we search for words
        /// 
        /// Smaller block sizes may have faster performance but are less accurate
        /// </summary>
        public int BlockSize { get; set; }

        /// <summary>
        /// If a word is repeated then this acts as the accuracy required in order
        /// to confirm that the word is the same in 2 documents.
        /// 
        /// Example: 
        ///     If we were comparing 2 docs that each have 20 instances of the word "cow"
        ///     If this was set to 1 then each of the 20 instances in one doc may be lnked with each
        ///     instance in the other doc (i.e. no differences)
        ///     
        ///     If this was setto 0.1 then we would link 1st instance to second instance, 2nd instance to 3rd instance,
        ///     3rd instance in doc 1 to 5th instance in doc 2, etc... thus marking the word "cow" as deleted in 1 and
        ///     re-added in 2.
        /// </summary>
        public double RepeatingWordsAccuracy { get; set; }

        /// <summary>
        /// If true then we ignore differences in whitespace when match matching
        /// words
        /// </summary>
        public bool IgnoreWhitespaceDifferences { get; set; }
    }
}
