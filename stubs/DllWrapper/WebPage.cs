// Stand-in for DllWrapper.Register.WebPage of the maker's licence library: the start-up prompt page,
// which the libraries only pass on to the host.
namespace DllWrapper.Register
{
    public class WebPage
    {
        public string Url { get; set; }
    }
}
