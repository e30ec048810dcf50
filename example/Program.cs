// Does the Android host's part: launches MainActivity as the system would, then keeps the app running
// (its pages and alerts are printed) until Enter is pressed.
new LecturaApp.Droid.MainActivity().PerformCreate(null);
System.Console.ReadLine();
