// Substituto da biblioteca OpenNETCF.Desktop.Communication e do coletor: conectado quando
// existe a pasta de RAPI_DEVICE, que faz o papel do sistema de arquivos do coletor.
using System;
using System.IO;
using System.Threading;

namespace OpenNETCF.Desktop.Communication
{
    public class RAPI
    {
        private static string Pasta => Environment.GetEnvironmentVariable("RAPI_DEVICE");

        public bool Connected { get; private set; }

        public void Connect(bool esperar, int timeOut)
        {
            DateTime limite = DateTime.Now.AddSeconds(timeOut);
            while (!(Connected = Directory.Exists(Pasta)) && esperar)
            {
                if (DateTime.Now >= limite)
                    throw new TimeoutException("Coletor não conectado");
                Thread.Sleep(500);
            }
        }

        public void CopyFileToDevice(string origem, string destino, bool sobrescrita)
        {
            if (!Connected)
                throw new InvalidOperationException("Coletor não conectado");
            File.Copy(origem, Path.Combine(Pasta, destino.Replace('\\', '/').TrimStart('/')), sobrescrita);
        }

        public void Disconnect()
        {
            Connected = false;
        }
    }
}
