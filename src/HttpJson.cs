/*
 * Sends a request to a URL, joins the response body's lines, unescapes the text and deserializes
 * it as JSON into T with DataContractJsonSerializer. The body is read line by line, then cleaned
 * of backslashes and &quot; entities, and a surrounding pair of quotes is stripped before parsing.
 */
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;

namespace HttpRequester
{
    public static class HttpJson
    {
        public static T Get<T>(string request)
        {
            var response = string.Empty;
            using WebResponse webResponse = WebRequest.Create(request).GetResponse();
            using StreamReader receiveStream = new StreamReader(webResponse.GetResponseStream());
            StringBuilder responseBuilder = new StringBuilder();
            string oneLine;
            oneLine = receiveStream.ReadLine();
            // Lines are joined with no separator, and reading stops at end of stream or at the
            // first empty line, so anything after a blank line is never read.
            while (IsNotEmpty(oneLine))
            {
                responseBuilder.Append(oneLine);
                oneLine = receiveStream.ReadLine();
            }
            response = responseBuilder.ToString();
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(T));
            // All backslashes are removed, then each &quot; becomes a plain quote, so a body
            // such as "{&quot;a&quot;:1}" becomes {"a":1}.
            response = response.Replace("\\", "").Replace("&quot;", "\"");
            // An empty body is left to the serializer, which rejects it.
            if (response.Length > 0 && response[0] == '"')
            {
                // A quoted body such as "{"a":1}" loses its first and last characters, giving
                // {"a":1}; the last character is dropped without checking that it is a quote.
                response = response.Substring(1, response.Length - 2);
            }
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(response));
            return (T)jsonSerializer.ReadObject(stream);
        }

        private static bool IsNotEmpty(string line)
        {
            if (line == null)
            {
                return false;
            }

            return line != string.Empty;
        }

    }
}
