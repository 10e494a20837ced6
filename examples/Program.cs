// Example host: plays the part of the ERP program that loads ShopConnector, and no more.
// Usage: ExampleHost <Method> [args…] [<Method> [args…]] …
// Calls the ShopService methods named on the command line in order, in one process, each with the
// string arguments that follow its name, and prints each return value and out/ref string.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using de.welrotix.ShopConnector;

namespace ExampleHost
{
    internal static class Program
    {
        // Kept referenced for as long as the library may call it.
        private static readonly ShopService.StatusMeldungAnzeigen statusAnzeige =
            text => Console.WriteLine("  Status: " + Marshal.PtrToStringBSTR(text));

        [STAThread]
        private static int Main(string[] args)
        {
            var methods = typeof(ShopService).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .ToDictionary(m => m.Name, m => m);
            ShopService.InitStatusMeldungAnzeigen(statusAnzeige);

            int i = 0;
            while (i < args.Length)
            {
                MethodInfo method;
                if (!methods.TryGetValue(args[i], out method))
                {
                    Console.Error.WriteLine("Unbekannte Methode: " + args[i]);
                    return 2;
                }
                i++;
                // Each method takes as many of the following arguments as it has string inputs,
                // so an argument may itself be a method name (FunctionSupported GetOrders).
                ParameterInfo[] parameters = method.GetParameters();
                var values = new object[parameters.Length];
                for (int p = 0; p < parameters.Length; p++)
                {
                    if (!parameters[p].IsOut && i < args.Length)
                        values[p] = args[i++];
                }
                object result = method.Invoke(null, values);
                Console.WriteLine(method.Name + " = " + result);
                for (int p = 0; p < parameters.Length; p++)
                {
                    if (parameters[p].ParameterType.IsByRef)
                        Console.WriteLine("  " + parameters[p].Name + " = " + values[p]);
                }
            }
            return 0;
        }
    }
}
