// Stand-in for DllWrapper.FeedBack.FeedBack, the maker's feedback sender. It posts the feedback (product
// id, e-mail, text and the zip) to the feedback stand-in server whose address ServerAddress holds.
using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace DllWrapper.FeedBack
{
    public class FeedBack
    {
        /// <summary>Base address of the feedback server, for example http://127.0.0.1:5103/.</summary>
        public static string ServerAddress { get; set; }

        /// <summary>Sends the feedback; true only when the server took it.</summary>
        public static bool SendMail(int pid, string email, string content, string zipPath)
        {
            if (string.IsNullOrEmpty(ServerAddress))
            {
                return false;
            }
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                using (var form = new MultipartFormDataContent())
                {
                    form.Add(new StringContent(pid.ToString()), "pid");
                    form.Add(new StringContent(email ?? string.Empty, Encoding.UTF8), "email");
                    form.Add(new StringContent(content ?? string.Empty, Encoding.UTF8), "content");
                    if (!string.IsNullOrEmpty(zipPath) && File.Exists(zipPath))
                    {
                        form.Add(new ByteArrayContent(File.ReadAllBytes(zipPath)), "zip", Path.GetFileName(zipPath));
                    }
                    var response = client.PostAsync(new Uri(new Uri(ServerAddress), "feedback"), form).Result;
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
