namespace lorrevia.com.UCS.Central
{
    public class TBLNode
    {
        public string[] SelectTags { get; set; } = new string[0];

        // True when every tag of inSelectTags is one of this node's.
        public bool MatchSelectTag(string[] inSelectTags)
        {
            return TBLEncoder.ContainsAll(SelectTags, inSelectTags);
        }
    }
}
