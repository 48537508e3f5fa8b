namespace mibelio
{
    /// <summary>
    /// The station being played: its stream address and what the channel API says of it.
    /// </summary>
    public class RadioInfo
    {
        public string playurl { get; set; }
        public string name { get; set; }
        public int Id { get; set; }
        public string description { get; set; }
    }
}
