// One feedback message as the feedback stand-in server (FeedbackServer) received it.
namespace StubServers
{
    public class FeedbackMessage
    {
        public int Pid { get; set; }

        public string Email { get; set; }

        public string Content { get; set; }

        /// <summary>File name of the attached zip; null when none was sent.</summary>
        public string ZipName { get; set; }

        /// <summary>The attached zip; null when none was sent.</summary>
        public byte[] Zip { get; set; }
    }
}
