/*
 * Runs the program's entry point in-process against the RAPI stub and checks what it prints or
 * throws. The RAPI_DEVICE variable points the stub at a folder that stands for the device. An
 * existing folder makes it connect and a missing one leaves it disconnected.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace SendFileWMDC.Tests
{
    public class ProgramTests
    {
        // Roda o Main do programa com o coletor na pasta dada e devolve o que ele imprimiu
        private static string Executar(string pasta, params string[] args)
        {
            // The stub reads this variable on every access, so it must be set before Main runs.
            Environment.SetEnvironmentVariable("RAPI_DEVICE", pasta);
            StringWriter saida = new StringWriter();
            Console.SetOut(saida);
            // DoNotWrapExceptions lets exceptions from Main reach the test unchanged instead of
            // inside TargetInvocationException, which the last test depends on.
            Assembly.Load("ConsoleApp1").EntryPoint.Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { args }, null);
            return saida.ToString();
        }

        [Fact]
        public void EnviaArquivo()
        {
            string pasta = Directory.CreateTempSubdirectory().FullName;
            // File.Copy does not create folders, so the destination folder has to exist first.
            Directory.CreateDirectory(pasta + "/Temp");
            string origem = Path.GetTempFileName();
            File.WriteAllText(origem, "pedido");
            Assert.Contains("Enviado", Executar(pasta, "-E", origem, @"\Temp\pedido.txt"));
            Assert.Equal("pedido", File.ReadAllText(pasta + "/Temp/pedido.txt"));
        }

        [Fact]
        public void SemColetorInformaDesconectado()
        {
            Assert.Contains("Desconctado", Executar("sem-coletor", "-E", "a", "b"));
        }

        [Fact]
        public void ArquivoInexistenteFalhaAoEnviar()
        {
            // The temp path exists, so the stub connects and the failure comes from the missing
            // source file.
            Exception e = Assert.Throws<Exception>(() => Executar(Path.GetTempPath(), "-E", "nao-existe", @"\a"));
            Assert.Equal("Falha ao enviar arquivo", e.Message);
        }
    }
}
