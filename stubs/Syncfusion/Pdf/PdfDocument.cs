// Stand-in for Syncfusion.Pdf.PdfDocument (a new PDF of pages imported from loaded ones): iTextSharp copies the pages.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text.pdf;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        private readonly List<KeyValuePair<PdfReader, int>> pages = new List<KeyValuePair<PdfReader, int>>();

        /// <summary>
        /// Adds the pages from startIndex to endIndex (0-based, both included) of the document.
        /// </summary>
        public void ImportPageRange(PdfLoadedDocument document, int startIndex, int endIndex)
        {
            PdfReader reader = new PdfReader(document.Bytes);
            for (int index = startIndex; index <= endIndex; index++)
            {
                pages.Add(new KeyValuePair<PdfReader, int>(reader, index + 1));
            }
        }

        public void Save(string path)
        {
            using (FileStream output = new FileStream(path, FileMode.Create))
            {
                iTextSharp.text.Document document = new iTextSharp.text.Document();
                PdfCopy copy = new PdfCopy(document, output);
                document.Open();
                foreach (KeyValuePair<PdfReader, int> page in pages)
                {
                    copy.AddPage(copy.GetImportedPage(page.Key, page.Value));
                }
                document.Close();
            }
        }

        public void Close(bool completely)
        {
            foreach (PdfReader reader in pages.Select(page => page.Key).Distinct())
            {
                reader.Close();
            }
            pages.Clear();
        }
    }
}
