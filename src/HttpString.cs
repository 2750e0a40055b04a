/*
 * Fetches a URL and returns its body as one string with line breaks removed, left-padded with
 * zeros to at least eight characters; any exception yields an empty string.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace HttpRequester
{
    public class HttpString
    {
        public static string Get(string request)
        {
            try
            {
                System.Net.WebRequest req = System.Net.WebRequest.Create(request);

                using WebResponse webResponse = req.GetResponse();
                using StreamReader receiveStream = new StreamReader(webResponse.GetResponseStream());
                string oneLine = "";
                StringBuilder responseBuilder = new StringBuilder();
                // Empty lines do not end the loop here; only end of stream does.
                while (oneLine != null)
                {
                    oneLine = receiveStream.ReadLine();
                    if (oneLine != null)
                    {
                        responseBuilder.Append(oneLine);
                    }
                }

                // PadLeft only lengthens shorter results: "42" becomes "00000042", while a body of
                // eight or more characters is returned unchanged.
                return responseBuilder.ToString().PadLeft(8, '0');
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
