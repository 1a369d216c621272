using System;

namespace Launcher
{
    /// <summary>
    /// One entry of the news feed, which is a JSON array of these objects.
    /// </summary>
    public class NewsItem
    {
        public DateTime Date { get; set; }
        public string AdditionalInfo { get; set; }
    }
}
