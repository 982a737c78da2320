// Stand-in for the Unity engine's WWW download: files and loopback http are fetched for real;
// any other host answers with an error and nothing is sent.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> download;
		byte[] result;
		string failure;

		/// <summary>
		/// Stored but never read here, so it has no effect.
		/// </summary>
		public ThreadPriority threadPriority;

		public WWW(string url)
		{
			try
			{
				Uri uri = Uri.TryCreate(url, UriKind.Absolute, out Uri u) ? u : null;
				// A file, or a string that is not an absolute URI, is read whole in the
				// constructor, so isDone is true at once.
				if (uri == null || uri.IsFile) result = File.ReadAllBytes(uri != null ? uri.LocalPath : url);
				else if ((uri.Scheme == "http" || uri.Scheme == "https") && IsLoopback(uri.Host)) download = client.GetByteArrayAsync(uri);
				else failure = "Could not resolve host: " + uri.Host + " (only files and loopback are reachable here)";
			}
			catch (Exception e) { failure = e.Message; }
		}

		static bool IsLoopback(string host)
		{
			if (host == "localhost") return true;
			return IPAddress.TryParse(host.Trim('[', ']'), out IPAddress ip) && IPAddress.IsLoopback(ip);
		}

		public bool isDone { get { return download == null || download.IsCompleted; } }

		public string error
		{
			get
			{
				if (failure != null || download == null || !download.IsCompleted) return failure;
				return download.IsFaulted ? download.Exception.GetBaseException().Message : null;
			}
		}

		public byte[] bytes { get { return error != null || !isDone ? new byte[0] : result ?? download.Result; } }

		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		/// <summary>A texture made from the fetched bytes.</summary>
		public Texture texture { get { return new Texture { data = bytes }; } }
	}
}
