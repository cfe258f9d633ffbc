// Small working replacement for the Unity HTTP library that the script uses: Send() hands the
// request on to .NET's HttpClient, which honours the http_proxy setting.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace HTTP
{
	public class Request
	{
		string method;
		string uri;

		public volatile bool isDone;
		public Exception exception;
		public Response response;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public void Send()
		{
			Task.Run(async () =>
			{
				try
				{
					using (HttpClient client = new HttpClient())
					using (HttpResponseMessage message = await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), uri)))
						response = new Response { status = (int)message.StatusCode, Text = await message.Content.ReadAsStringAsync() };
				}
				catch (Exception e)
				{
					exception = e;
				}
				isDone = true;
			});
		}
	}

	public class Response
	{
		public int status;
		public string Text;
	}
}
