using System;

namespace lorrevia.com.UCS.Central
{
    public class TBLNode
    {
        public string[] SelectTags { get; set; } = new string[0];

        // True when every tag of inSelectTags is one of this node's.
        public bool MatchSelectTag(string[] inSelectTags)
        {
            foreach (string loSelectTag in inSelectTags)
            {
                if (Array.IndexOf(SelectTags, loSelectTag) < 0)
                    return false;
            }
            return true;
        }
    }
}
