// Stand-in for a Seq server: prints the events that Serilog's Seq sink posts to it, one a line, and answers 201.
using System.Net;

var http = new HttpListener();
http.Prefixes.Add("http://localhost:5341/");
http.Start();
while (true)
{
    var context = http.GetContext();
    Console.WriteLine(new StreamReader(context.Request.InputStream).ReadToEnd().TrimEnd());
    context.Response.StatusCode = 201;
    context.Response.Close();
}
