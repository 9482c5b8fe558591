// Stand-in for the CAT web service server: serves CatrosService.asmx on 127.0.0.1 at the port given
// (8731, the CatCommon setting's default, when none is given) until the process is ended.
using System;
using System.Threading;

namespace CatrosServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int nPort = (args.Length > 0) ? Convert.ToInt32(args[0]) : 8731;

            new Server().Start(nPort);
            Console.WriteLine("CatrosServer: http://127.0.0.1:" + nPort + "/CatrosService.asmx");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
