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
        public List<AdLinInv> Lineas { get; set; }
        public List<AdEmpla> Emplazamientos { get; set; }
        public Dictionary<string, List<string>> Ubicaciones { get; set; }
        public List<Lotes> Lotes { get; set; }
        public List<AdCodCli> Clientes { get; set; }
        public List<Seccion> Secciones { get; set; }
        public List<CabeceraEntrada> Entradas { get; set; }
        /// <summary>Lines of each delivery, by its Nroalb.</summary>
        public Dictionary<double, List<LineasEntrada>> LineasEntrada { get; set; } = [];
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
            api.MapGet("/inventarios/{nroInv}/lineas/{lote}", (double nroInv, string lote) => datos.Lineas.Where(l => l.NroInv == nroInv && l.Lote == lote));
            api.MapPost("/lecturas", (RecInv lectura) =>
            {
                if (!datos.Inventarios.Any(i => i.NroInv == lectura.NroInv))
                {
                    return Results.NotFound();
                }
                var linea = datos.Lineas.FirstOrDefault(l => l.NroInv == lectura.NroInv && l.Lote == lectura.Lote && l.Empla == lectura.Empla);
                if (linea == null)
                {
                    linea = new AdLinInv { NroInv = lectura.NroInv, Lote = lectura.Lote, Empla = lectura.Empla };
                    datos.Lineas.Add(linea);
                }
                linea.Recuento += lectura.Cantidad;
                linea.PaletsRec = (linea.PaletsRec ?? 0) + lectura.Palets;
                return Results.Ok(linea);
            });
            api.MapGet("/emplazamientos/{lote}", (string lote) => datos.Emplazamientos.Where(e => e.Lote == lote));
            api.MapPut("/emplazamientos/{lote}/{linea}", (string lote, double linea, string empla) =>
            {
                var emplazamiento = datos.Emplazamientos.FirstOrDefault(e => e.Lote == lote && e.Linea == linea);
                if (emplazamiento == null)
                {
                    return Results.NotFound();
                }
                emplazamiento.Empla = empla;
                emplazamiento.FechaEmpla = DateTime.Today.ToString("yyyy-MM-dd");
                return Results.Ok();
            });
            api.MapGet("/ubicaciones", (string almacen) => datos.Ubicaciones.GetValueOrDefault(almacen, []).Select(u => new Ubicaciones { Ubicacion = u }));
            api.MapGet("/clientes", () => datos.Clientes);
            api.MapGet("/secciones", () => datos.Secciones);
            api.MapGet("/entradas", () => datos.Entradas);
            api.MapGet("/lotes/{lote}", (string lote) => datos.Lotes.FirstOrDefault(l => l.Lote == lote) is Lotes l ? Results.Ok(l) : Results.NotFound());
            api.MapPost("/entradas", (EnvioEntrada envio) =>
            {
                var cabecera = envio.CabE;
                var linea = envio.LinE;
                if (cabecera.Nroalb == null)
                {
                    cabecera.Nroalb = datos.Entradas.Max(e => e.Nroalb) + 1;
                    datos.Entradas.Add(cabecera);
                    datos.LineasEntrada[cabecera.Nroalb.Value] = [];
                }
                datos.LineasEntrada[cabecera.Nroalb.Value].Add(linea);
                if (envio.NLinE != null && !datos.Lotes.Any(l => l.Lote == envio.NLinE.Lote))
                {
                    datos.Lotes.Add(envio.NLinE);
                }
                datos.Emplazamientos.Add(new AdEmpla
                {
                    Lote = linea.Lote, Cliente = cabecera.Codcli, Seccion = cabecera.Seccion, Almacen = linea.AlmacenLote, Empla = linea.Empla,
                    Unidades = linea.Unidades, Palets = linea.Palets, FechaEmpla = DateTime.Today.ToString("yyyy-MM-dd"),
                    Linea = datos.Emplazamientos.Count(e => e.Lote == linea.Lote) + 1
                });
                return cabecera.Nroalb;
            });
            return app;
        }
    }
}
