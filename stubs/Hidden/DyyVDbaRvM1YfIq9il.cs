// Stand-in for the hidden string table that RegisterInteractivHelper.DecodeString reads. By the
// project's rule nothing is decoded here: each id comes back as its own number, never as a text.
namespace vJiGl01UUJfXfNWas3
{
    public static class DyyVDbaRvM1YfIq9il
    {
        public static string KX0HrYNeb(int id)
        {
            return id.ToString();
        }
    }
}
