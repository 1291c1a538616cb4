// Stand-in for Unity's WWW and WWWForm: a real HTTP POST of the form's fields
// (application/x-www-form-urlencoded), done in the background; a coroutine yielding it resumes once done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		/// <summary>
		/// Only this string overload exists here; Unity's WWWForm also has an int overload and
		/// AddBinaryData.
		/// </summary>
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		internal static int inFlight;
		volatile bool done;
		string body = "", err;

		public WWW(string url, WWWForm form)
		{
			var content = new FormUrlEncodedContent(form.fields);
			Interlocked.Increment(ref inFlight);
			Task.Run(async () =>
			{
				try
				{
					using (var r = await http.PostAsync(url, content))
					{
						body = Encoding.UTF8.GetString(await r.Content.ReadAsByteArrayAsync());
						if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e) { err = e.InnerException?.Message ?? e.Message; }
				done = true;
				Interlocked.Decrement(ref inFlight);
			});
		}

		public bool isDone => done;
		public string text => done ? body : "";
		public string error => done ? err : null;
	}
}
