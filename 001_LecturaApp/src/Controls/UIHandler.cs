namespace LecturaApp.Controls {

    using System;
    using System.Threading.Tasks;
    using System.Threading;

    using Xamarin.Forms;

    /// <summary>
    /// La clase UIHandler se encarga de ejecutar instrucciones de la interfaz grafica (dibujar)
    /// de forma tal que no crucen hilos y no bloqueen la ejecucion en el UI Thread
    /// Si el código esta en la ejecucion o funcion Init de la clase App (el UI Thread), no es necesario 
    /// hacer uso de las funciones de esta clase
    /// </summary>
    public static class UIHandler {

        /// <summary>
        /// Clase tipo exception para lanzar errores con un nivel. El nivel de severidad del Error sera
        /// utilizado para decidir el tipo de mensaje que se mostrará.
        /// </summary>
        public class LevelException : Exception {

            /// <summary>
            /// Obtiene o establece el <see cref="MessageLevel"/> que se utilizara para el mensaje de Error
            /// </summary>
            public MessageLevel Nivel { get; private set; }

            /// <summary>
            /// El Titulo del mensaje que mostrara, en el caso de ser un mensaje de tipo <see cref="MessageLevel.Warning"/> y <see cref="MessageLevel.Error"/>
            /// </summary>
            public string titulo { get; private set; }

            /// <summary>
            /// constructor para enviar el mensaje a mostrar
            /// </summary>
            /// <param name="titulo">Titulo del Mensaje</param>
            /// <param name="mensaje">cuerpo del mensaje</param>
            /// <param name="Nivel">nivel del mensaje, <see cref="MessageLevel"/></param>
            public LevelException(string titulo = "", string mensaje = "", MessageLevel Nivel = MessageLevel.Debug)
                : base(mensaje) {
                    // Only this constructor sets titulo. Instances built from an exception leave
                    // it null.
                    this.titulo = titulo;
                    this.Nivel = Nivel;
            }

            /// <summary>
            /// constructor para generar un mensaje de error a partir de una excepcion que conlleva el codigo, y el contenido del mensaje inner exception
            /// </summary>
            /// <param name="ex">Excepcion queda iniciar el constructor</param>
            /// <param name="Nivel">nivel del mensaje, <see cref="MessageLevel"/></param>
            public LevelException(Exception ex, MessageLevel Nivel = MessageLevel.Debug)
                : base(ex.Message, ex) {
                    // Here titulo keeps its default null, and the message and inner exception come
                    // from ex.
                    this.Nivel = Nivel;
            }
        }

        /// <summary>
        /// Enumeracion que define el nivel del mensaje que se produce desde el SO
        /// </summary>
        public enum MessageLevel { 
            /// <summary>configuracion regular, la informacion de estos mensajes no se mostrara a los usuarios</summary>
            Debug,
            /// <summary>configuracion para mensajes que se envian a los usuarios, usualmente con la interacion del usuario</summary>
            Warning,
            /// <summary>configuracion para mensajes que se envian al usuario, de manera que ha ocurrido un error</summary>
            Error,
            /// <summary>configuracion para mensajes que envian al usuario, mensajes meramente informativo</summary>
            Info }

        /// <summary>
        /// Muestra un mensaje de salida de Texto en pantalla al usuario, los mensajes que se envien se mostraran al inicio del stack de navegacion de la App
        /// </summary>
        /// <param name="titulo">Titulo del mensaje o <see cref="Exception" /></param>
        /// <param name="mensaje">Mensaje o <see cref="Exception" /></param>
        /// <param name="aceptar">Texto del boton para cerrar el mensaje</param>
        public static void Alert(string titulo, string mensaje, string aceptar){
            // Navigation calls must run on the main thread. The async lambda goes to the Func<Task>
            // form of RunOnUI, which also catches errors thrown after its first await.
            RunOnUI(async () => {
                await Application.Current.MainPage.DisplayAlert(titulo, mensaje, aceptar);
            });
        }

        /// <summary>
        /// Muestra un mensaje de salida de Texto en pantalla al usuario, los mensajes que se envien se mostraran al inicio del stack de navegacion de la App
        /// adicionalmente, regresa a la pagina Inicial
        /// </summary>
        /// <param name="titulo">Titulo del mensaje o <see cref="Exception" /></param>
        /// <param name="mensaje">Mensaje o <see cref="Exception" /></param>
        /// <param name="aceptar">Texto del boton para cerrar el mensaje</param>
        public static void Alert_NavPopToRoot(string titulo, string mensaje, string aceptar) {
            RunOnUI(async () => {
                // The alert is awaited first, so the pop to root waits until the user dismisses
                // the message.
                await Application.Current.MainPage.DisplayAlert(titulo, mensaje, aceptar);
                await Application.Current.MainPage.Navigation.PopToRootAsync();
            });
        }

        /// <summary>
        /// Control para hacer un Navegar en el contexto de NavigationStack
        /// </summary>
        public static void NavPush(Page pagina) {
            RunOnUI(async () => {
                await Application.Current.MainPage.Navigation.PushAsync(pagina);
            });
        }

        /// <summary>
        /// Control para hacer un Navegar con características Modal en el contexto de NavigationStack
        /// </summary>
        public static void NavPushModal(Page pagina) {
            RunOnUI(async () => {
                await Application.Current.MainPage.Navigation.PushModalAsync(pagina);
            });
        }

        /// <summary>
        /// Control para regresar al Anterior en el contexto de NavigationStack
        /// </summary>
        public static void NavPop() {
            RunOnUI(async () => {
                await Application.Current.MainPage.Navigation.PopAsync();
            });
        }
        /// <summary>
        /// Control para regresar al Anterior en el contexto de NavigationStack de una pagina Modal
        /// </summary>
        public static void NavPopModal() {
            RunOnUI(async () => {
                await Application.Current.MainPage.Navigation.PopModalAsync();
            });
        }

        /// <summary>
        /// Control para regresar al Inicial en el contexto de NavigationStack
        /// </summary>
        public static void NavPopToRoot() {
            RunOnUI(async () => {
                await Application.Current.MainPage.Navigation.PopToRootAsync();
            });
        }

        /// <summary>
        /// Estrategia de manejo de errores en operaciones corridas con RunOnUI y RunOnThread
        /// </summary>
        /// <value>The default catch.</value>
        public static Action<Exception> defaultCatch { get; private set; } = new Action<Exception>( (ex) => {
            // The exception is rethrown and caught right away, so it is discarded and the handler
            // returns normally. Any caller that gets this default sees no error at all.
            try {
                throw ex;
            } catch (Exception) {
            }
        });

        /// <summary>
        /// Ejecuta el codigo que refresca la UI, esta función es imprescindible con las herramientas en XF para las operaciones
        /// que ejecuten sesiones de impresión, sonido y cualquier interaccion que consuma tiempo y se haga en un hilo tipo bloqueante.
        /// </summary>
        /// <param name="lambda">Lambda a evaluar en el hilo de la R.U.</param>
        /// <param name="error">Lambda a evaluar en caso de error</param>
        public static void RunOnUI(Action lambda, Action<Exception> error = null) {
            // A null handler falls back to defaultCatch, so leaving error out means failures are
            // silently dropped.
            if (error == null) {
                error = defaultCatch;
            }

            //Este codigo se evalua en otro hilo diferente al principal y que NO es el de la UI,
            //no es posible interactuar en SO con el usuario, o refrescar la UI.
            //Los mensajes Alert, Manejo de BDData, IMUCloseForm, etc se deben ejecutar EN el hilo de la R.U.
            //no obstante, es necesario notar, que es dificil bloquear el hilo de la R.U.
            Device.BeginInvokeOnMainThread(() => {
                try {
                    lambda();
                } catch (Exception e) {
                    // The handler runs on the main thread too. If the handler throws, nothing here
                    // catches it.
                    error(e);
                }
            });
        }

        /// <summary>
        /// Igual que <see cref="RunOnUI(Action, Action{Exception})"/> para lambdas async: los errores despues del primer await tambien llegan a <paramref name="error"/>
        /// </summary>
        public static void RunOnUI(Func<Task> lambda, Action<Exception> error = null) {
            if (error == null) {
                error = defaultCatch;
            }

            RunOnUI(new Action(async () => {
                try {
                    await lambda();
                } catch (Exception e) {
                    error(e);
                }
            }));
        }

        /// <summary>
        /// Ejecuta una operacion del lado interno, en un hilo asincrono, dejando liberado el UI Thread.
        /// </summary>
        /// <param name="lambda">Lambda a evaluar en el hilo</param>
        /// <param name="error">Lambda a evaluar en caso de error</param>
        public async static void RunOnThread(Action lambda, Action<Exception> error = null) {
            // Nothing awaits this async void method, so control returns to the caller before the
            // work finishes. Use RunOnThreadAsync when completion matters.
            await RunOnThreadAsync(lambda, error);
        }
        /// <summary>
        /// Ejecuta una operacion del lado interno, en un hilo asincrono, dejando liberado el UI Thread, es una instruccion awaitable.
        /// </summary>
        /// <see cref="RunOnThread(Action, Action{Exception})"/>
        public static Task RunOnThreadAsync(Action lambda, Action<Exception> error = null) {
            if (error == null) {
                error = defaultCatch;
            }

            // TaskScheduler.Default is passed explicitly so the work goes to the thread pool even
            // when called from a task that runs on another scheduler. Because the lambda's errors
            // go to the handler, the returned task ends faulted only if the handler itself throws.
            return Task.Factory.StartNew(
                () => {
                    try {
                        // This runs off the main thread, so code here must reach the UI through
                        // RunOnUI.
                        lambda();
                    } catch (Exception e) {
                        error(e);
                    }
                }, CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }
    }
}
