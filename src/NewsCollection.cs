/*
 * Wrapper whose single News list receives the deserialized news-feed JSON.
 */
using System.Collections.Generic;

namespace JaldeNia
{
    [System.Serializable]
    public class NewsCollection
    {
        public List<News> News;
    }
}
