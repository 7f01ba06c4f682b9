namespace LiveTrace.ViewModels
{
    /// <summary>
    /// One message of the school, as the messages list and popup show it.
    /// </summary>
    public class Message
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
