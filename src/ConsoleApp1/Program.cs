/*
 * Connects to a device and, when run as "-E source destination", copies the source file to that
 * device path with overwrite on. Other arguments only print the connection state.
 */
using System;

namespace SendFileWMDC
{
    class Program
    {
        static void Main(string[] args)
        {
            GerenciadorRAPI gerenciadorRAPI = new GerenciadorRAPI();
            // The constructor already tried a connect without waiting; this second call waits for
            // the device with a timeout of 10.
            gerenciadorRAPI.ConectaDispositivo(true, 10);

            if (gerenciadorRAPI.Conectado)
            {
                Console.WriteLine("Conectado");
                if (args.Length >= 3 && args[0] == "-E")
                {
                    Console.WriteLine("Exportando");
                    Console.WriteLine(args[1]);
                    Console.WriteLine(args[2]);
                    // Main has no catch, so a failed copy ends the program with that exception.
                    gerenciadorRAPI.EnviarArquivoParaDispositivo(args[1],args[2], true);
                    Console.WriteLine("Enviado");
                }
                
            }
            else
            {
                Console.WriteLine("Desconctado");
            }
                


        }

        
    }
}
