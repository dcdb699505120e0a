// Plain stand-in for the game's level web service: answers the SOAP call GetLevels(levelID,
// firstRun) with the levels whose ID is above levelID, in ID order, read from its level file.
// Usage: LevelServer.exe [level file] ; it listens at the setting LEVEL_SERVICE_URL (else
// http://127.0.0.1:8731/) until it is stopped.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml.Linq;

public class LevelServer
{
	static readonly XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
	static readonly XNamespace tempuri = "http://tempuri.org/";
	readonly HttpListener listener = new HttpListener();
	readonly string levelFile;

	public LevelServer(string levelFile, string url)
	{
		this.levelFile = levelFile;
		var uri = new Uri(url);
		listener.Prefixes.Add(uri.Scheme + "://" + uri.Host + ":" + uri.Port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	void Serve()
	{
		try
		{
			while (true) Answer(listener.GetContext());
		}
		catch (Exception) when (!listener.IsListening) { }
	}

	void Answer(HttpListenerContext context)
	{
		XElement call = XDocument.Load(context.Request.InputStream).Descendants(tempuri + "GetLevels").Single();
		int after = int.Parse((string)call.Element(tempuri + "levelID"));
		var levels = XDocument.Load(levelFile).Root.Elements("Level")
			.Where(l => (int)l.Element("ID") > after)
			.OrderBy(l => (int)l.Element("ID"))
			.Select(l => new XElement(tempuri + "Level", l.Elements().Select(e => new XElement(tempuri + e.Name.LocalName, e.Value))));
		var answer = new XDocument(new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap),
			new XElement(soap + "Body", new XElement(tempuri + "GetLevelsResponse", new XElement(tempuri + "GetLevelsResult", levels)))));
		context.Response.ContentType = "text/xml; charset=utf-8";
		using (var writer = new StreamWriter(context.Response.OutputStream))
			answer.Save(writer);
	}

	public static void Main(string[] args)
	{
		string file = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "levels.xml");
		var server = new LevelServer(file, Environment.GetEnvironmentVariable("LEVEL_SERVICE_URL") ?? "http://127.0.0.1:8731/");
		Console.WriteLine("level server at " + server.listener.Prefixes.First());
		Thread.Sleep(Timeout.Infinite);
	}
}
