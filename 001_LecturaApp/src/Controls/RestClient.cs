namespace LecturaApp.Controls {

    using System.Net;
    using System.Net.Http;
    using System.Text;
    using Newtonsoft.Json;

    /// <summary>
    /// Cliente sincrono del servidor REST EvnoRo, las rutas son relativas a <see cref="StaticData.url"/>.
    /// Bloquea el hilo, por lo que se llama desde <see cref="UIHandler.RunOnThread"/>
    /// </summary>
    public static class RestClient {

        private static readonly HttpClient cliente = new HttpClient();

        /// <summary>
        /// Obtiene el recurso, o el valor por defecto de T si el servidor no lo encuentra (404)
        /// </summary>
        public static T Get<T>(string ruta) {
            var respuesta = cliente.GetAsync(StaticData.url + ruta).GetAwaiter().GetResult();
            if (respuesta.StatusCode == HttpStatusCode.NotFound) {
                return default(T);
            }
            return Leer<T>(respuesta);
        }

        public static T Post<T>(string ruta, object cuerpo) {
            var contenido = new StringContent(JsonConvert.SerializeObject(cuerpo), Encoding.UTF8, "application/json");
            return Leer<T>(cliente.PostAsync(StaticData.url + ruta, contenido).GetAwaiter().GetResult());
        }

        public static void Put(string ruta) {
            cliente.PutAsync(StaticData.url + ruta, null).GetAwaiter().GetResult().EnsureSuccessStatusCode();
        }

        private static T Leer<T>(HttpResponseMessage respuesta) {
            respuesta.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<T>(respuesta.Content.ReadAsStringAsync().GetAwaiter().GetResult());
        }
    }
}
