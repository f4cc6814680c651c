/*
 * Wraps an OpenNETCF RAPI connection to a device. The constructor connects at once,
 * ConectaDispositivo can connect again with a wait flag and timeout, and
 * EnviarArquivoParaDispositivo copies a desktop file to the device. Connection errors are only
 * printed, so callers must check Conectado; copy errors are rethrown as a generic exception.
 */
using OpenNETCF.Desktop.Communication;
using System;

namespace SendFileWMDC
{
    class GerenciadorRAPI
    {
        private RAPI rapi = new RAPI();

        public GerenciadorRAPI(bool esperarConexao = false,
                               int timeOut = -1)
        {
            ConectaDispositivo(esperarConexao, timeOut);
        }

        public void ConectaDispositivo(bool esperarConexao = false, int timeOut = -1)
        {
            try
            {
                if (esperarConexao)
                    Console.WriteLine("Esperando Conexão do Coletor de dados");
                rapi.Connect(esperarConexao, timeOut);
            }
            catch(Exception e)
            {
                // The exception is swallowed here, so the caller learns of a failed connect only
                // through Conectado.
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }

        }

        public bool Conectado { get => rapi.Connected; }

        public void EnviarArquivoParaDispositivo(string strCaminhoArquivoOrigem,string strCaminhoArquivoDestino,bool sobrescrita)
        {
            try
            {
                rapi.CopyFileToDevice(strCaminhoArquivoOrigem, strCaminhoArquivoDestino, sobrescrita);
            }
            catch(Exception)
            {
                // The caught exception is not attached, so the caller sees only this fixed
                // message.
                throw new Exception("Falha ao enviar arquivo");
            }
        }

        public void Desconectar()
        {
            rapi.Disconnect();
        }
    }
}
