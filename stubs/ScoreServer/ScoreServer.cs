// Stand-in of the game's score server: it takes the posted score, prints its fields on one line
// and answers 200. It is reached as the clients' https_proxy: it takes the tunnel's CONNECT and
// answers over TLS as scores.example, with a certificate of its own that it writes to a PEM file
// for the clients to trust (SSL_CERT_FILE).
// Start: dotnet run --project stubs/ScoreServer -- http://127.0.0.1:PORT CERTIFICATE.pem
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class ScoreServer
{
	static readonly X509Certificate2 certificate = Certificate("scores.example");

	static X509Certificate2 Certificate(string host)
	{
		CertificateRequest request = new CertificateRequest("CN=" + host, RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
		SubjectAlternativeNameBuilder names = new SubjectAlternativeNameBuilder();
		names.AddDnsName(host);
		request.CertificateExtensions.Add(names.Build());
		return request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(1));
	}

	public static WebApplication Start(string url, string certificateFile)
	{
		File.WriteAllText(certificateFile, certificate.ExportCertificatePem());
		Uri proxy = new Uri(url);
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Parse(proxy.Host), proxy.Port, listen =>
		{
			// The proxy's part: the CONNECT request up to its blank line, then TLS inside the tunnel.
			listen.Use(next => async connection =>
			{
				Stream input = connection.Transport.Input.AsStream(true);
				byte[] read = new byte[1];
				string head = "";
				while (!head.EndsWith("\r\n\r\n") && await input.ReadAsync(read) == 1)
					head += (char)read[0];
				await connection.Transport.Output.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n"));
				await next(connection);
			});
			listen.UseHttps(certificate);
		}));
		WebApplication app = builder.Build();
		app.MapPost("/unity/games/savescore.aspx", async (HttpRequest request) =>
		{
			IFormCollection form = await request.ReadFormAsync();
			Console.WriteLine("score server: " + string.Join(" ", form.Select(field => field.Key + "=" + field.Value)));
			return "saved";
		});
		app.Start();
		Console.WriteLine("score server: listening on " + url);
		return app;
	}

	static void Main(string[] args) => Start(args[0], args[1]).WaitForShutdown();
}
