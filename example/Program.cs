using System;

namespace HttpRequester.Example
{
    /// <summary>
    /// Prints the body at the URL given as the first argument as text, then as a JSON list joined by commas.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.WriteLine(HttpString.Get(args[0]));
            Console.WriteLine(string.Join(",", HttpJson.Get<string[]>(args[0])));
        }
    }
}
