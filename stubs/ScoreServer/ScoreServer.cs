// Stand-in of the game's score server: it takes the posted score, prints its fields on one line
// and answers 200. Start: dotnet run --project stubs/ScoreServer -- http://127.0.0.1:PORT
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class ScoreServer
{
	public static WebApplication Start(string url)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		app.MapPost("/unity/games/savescore.aspx", async (HttpRequest request) =>
		{
			IFormCollection form = await request.ReadFormAsync();
			Console.WriteLine("score server: " + string.Join(" ", form.Select(field => field.Key + "=" + field.Value)));
			return "saved";
		});
		app.Urls.Add(url);
		app.Start();
		Console.WriteLine("score server: listening on " + url);
		return app;
	}

	static void Main(string[] args) => Start(args[0]).WaitForShutdown();
}
