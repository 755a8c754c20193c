// Stands in for the maker's feedback server. It takes the multipart POST that the feedback sender
// (stubs/FeedBack/FeedBack.cs) sends to /feedback (fields pid, email, content and an optional file
// zip) and writes each message to its folder for a person to read:
// <time>-NNN.json (pid, email, content, zip name) and <time>-NNN.zip. It answers 200 when it took the message and
// 400 when the form is incomplete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace StubServers
{
    public class FeedbackServer : StubServer
    {
        private readonly string folder;
        private readonly object gate = new object();
        private int received;

        /// <summary>Listens on port (0 = a free port) and writes what it receives to folder.</summary>
        public FeedbackServer(int port, string folder) : base(port)
        {
            this.folder = Path.GetFullPath(folder);
        }

        protected override void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (request.HttpMethod != "POST" || request.Url.AbsolutePath.TrimEnd('/') != "/feedback")
            {
                Reply(response, 404, "{}");
                return;
            }
            var parts = ReadForm(request);
            var message = new FeedbackMessage
            {
                Email = Text(parts, "email"),
                Content = Text(parts, "content"),
            };
            if (!int.TryParse(Text(parts, "pid"), out var pid) || string.IsNullOrEmpty(message.Email) || string.IsNullOrEmpty(message.Content))
            {
                Reply(response, 400, "{\"error\":\"pid, email and content are required\"}");
                return;
            }
            message.Pid = pid;
            if (parts.TryGetValue("zip", out var zip))
            {
                message.ZipName = zip.FileName ?? "feedback.zip";
                message.Zip = zip.Data;
            }
            lock (gate)
            {
                Save(message, ++received);
            }
            Reply(response, 200, "{}");
        }

        private void Save(FeedbackMessage message, int number)
        {
            Directory.CreateDirectory(folder);
            var name = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd-HHmmss-") + number.ToString("000"));
            if (message.Zip != null)
            {
                File.WriteAllBytes(name + ".zip", message.Zip);
            }
            var text = JsonConvert.SerializeObject(new { message.Pid, message.Email, message.Content, message.ZipName, Received = DateTime.Now }, Formatting.Indented);
            File.WriteAllText(name + ".json", text, Encoding.UTF8);
        }

        private static string Text(Dictionary<string, (string FileName, byte[] Data)> parts, string name)
        {
            return parts.TryGetValue(name, out var part) ? Encoding.UTF8.GetString(part.Data) : null;
        }

        /// <summary>Splits a multipart/form-data body into its parts by name; empty when it is not one.</summary>
        private static Dictionary<string, (string FileName, byte[] Data)> ReadForm(HttpListenerRequest request)
        {
            var parts = new Dictionary<string, (string FileName, byte[] Data)>();
            var boundary = Parameter(request.ContentType, "boundary");
            if (string.IsNullOrEmpty(boundary))
            {
                return parts;
            }
            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }
            var delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            var headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            var start = IndexOf(body, delimiter, 0);
            while (start >= 0)
            {
                var partStart = start + delimiter.Length + 2;
                var next = IndexOf(body, delimiter, partStart);
                var split = next < 0 ? -1 : IndexOf(body, headerEnd, partStart);
                if (split < 0 || split > next)
                {
                    break;
                }
                var headers = Encoding.UTF8.GetString(body, partStart, split - partStart);
                var disposition = Array.Find(headers.Split(new[] { "\r\n" }, StringSplitOptions.None),
                    h => h.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase));
                var name = Parameter(disposition, "name");
                if (name != null)
                {
                    // The data ends with the CRLF that precedes the next delimiter.
                    var data = new byte[next - 2 - (split + headerEnd.Length)];
                    Array.Copy(body, split + headerEnd.Length, data, 0, data.Length);
                    parts[name] = (Parameter(disposition, "filename"), data);
                }
                start = next;
            }
            return parts;
        }

        /// <summary>The value of name=value or name="value" in a header; null when absent.</summary>
        private static string Parameter(string header, string name)
        {
            foreach (var item in (header ?? string.Empty).Split(';'))
            {
                var pair = item.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return pair[1].Trim().Trim('"');
                }
            }
            return null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (var i = from; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
