// Stand-in for the Parse REST server, on loopback: GET classes/<Class>?where=<JSON> answers
// {"results":[...]} with the rows of a data file ({"<Class>": [rows]}) whose fields equal those in
// where. A request without the X-Parse-Application-Id header is refused.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

public class ParseServer : IDisposable
{
	private HttpListener listener = new HttpListener();
	private JsonObject data;

	public ParseServer(int port, string dataFile)
	{
		data = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Task.Run(Serve);
	}

	private void Serve()
	{
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (HttpListenerException)
			{
				return;
			}
			HttpListenerRequest request = context.Request;
			string[] path = request.Url.AbsolutePath.Trim('/').Split('/');
			int status = 200;
			JsonNode body;
			// Only the header's presence counts here; Parse Server refuses an id that is not its
			// own.
			if (request.Headers["X-Parse-Application-Id"] == null)
			{
				status = 403;
				body = new JsonObject { ["error"] = "unauthorized" };
			}
			else if (path.Length != 2 || path[0] != "classes" || request.HttpMethod != "GET")
			{
				status = 404;
				body = new JsonObject { ["error"] = "not found" };
			}
			else
			{
				JsonObject where = JsonNode.Parse(request.QueryString["where"] ?? "{}").AsObject();
				JsonArray rows = data[path[1]] as JsonArray ?? new JsonArray();
				// Fields match by plain equality only, so an operator such as $gt, which Parse
				// supports, matches no row.
				JsonNode[] results = rows.Where(row => where.All(field => JsonNode.DeepEquals(row[field.Key], field.Value)))
					.Select(row => row.DeepClone()).ToArray();
				body = new JsonObject { ["results"] = new JsonArray(results) };
			}
			byte[] bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	public void Dispose()
	{
		listener.Close();
	}
}
