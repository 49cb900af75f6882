/*
 * Contract for composing an email with a file name, recipients, subject, body and an in-memory
 * document stream.
 */
using System.IO;

namespace DrPrescription.Helpers
{
    public interface IMailService
    {
        void ComposeMail(string fileName, string[] recipients, string subject, string messagebody, MemoryStream documentStream);
    }
}
