// Stand-in for the game's server that receives play logs: listens on the loopback URL given,
// prints each POST as one line (its path and form fields) and answers OK.
using System;
using System.IO;
using System.Net;
using System.Text;

public static class Program
{
    public static void Main(string[] args)
    {
        string url = args.Length > 0 ? args[0] : "http://127.0.0.1:5000/";
        if (!new Uri(url).IsLoopback)
        {
            Console.Error.WriteLine("Listens on loopback addresses only: " + url);
            Environment.Exit(2);
        }
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        Console.WriteLine("Listening on " + url);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            if (context.Request.HttpMethod == "POST")
            {
                string form = new StreamReader(context.Request.InputStream).ReadToEnd();
                Console.WriteLine("POST " + context.Request.Url.AbsolutePath + " " + WebUtility.UrlDecode(form.Replace("&", " ")));
            }
            byte[] ok = Encoding.UTF8.GetBytes("OK");
            context.Response.OutputStream.Write(ok, 0, ok.Length);
            context.Response.Close();
        }
    }
}
