using System.Collections.Generic;

namespace baidu
{
    /// <summary>
    /// The video search reply: one page of videos, its start offset and the total count.
    /// </summary>
    public class videojson
    {
        public string pn { get; set; }
        public string queryEnc { get; set; }
        public string dispNum { get; set; }
        public List<Datum> data { get; set; }
    }

    /// <summary>
    /// One video of the reply.
    /// </summary>
    public class Datum
    {
        public string ti { get; set; }
        public string url { get; set; }
        public string @abstract { get; set; }
        public string srcShortUrlExt { get; set; }
        public string duration_hour { get; set; }
    }
}
