// Stand-in for the EvnoRo REST server, which is not served here: an ASP.NET Core minimal API over data held in
// memory, seeded at start from datos.json. Start: dotnet run --project stubs/EvnoRoApi --urls http://localhost:5000
using System.Text.Json;
using ModelsEvnoRo.Models;

namespace EvnoRoApi
{
    /// <summary>The server's data, in memory.</summary>
    public class Datos
    {
        public List<AdCabInv> Inventarios { get; set; }
    }

    public static class Servidor
    {
        public static void Main(string[] args) => Crear(args).Run();

        /// <summary>Builds the server with fresh data; args as on the command line (--urls).</summary>
        public static WebApplication Crear(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var datos = JsonSerializer.Deserialize<Datos>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "datos.json")));
            builder.Services.AddSingleton(datos);
            var app = builder.Build();
            var api = app.MapGroup("/api");
            api.MapGet("/inventarios", () => datos.Inventarios);
            return app;
        }
    }
}
