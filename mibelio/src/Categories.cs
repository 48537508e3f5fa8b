namespace mibelio
{
    /// <summary>
    /// One category of the embedded station list; the app store's categories have the same shape.
    /// </summary>
    public class Categories
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Channel[] Channels { get; set; }
    }

    public class Channel
    {
        public string Name { get; set; }
        public int Id { get; set; }
    }
}
