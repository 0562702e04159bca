/*
 * Concatenates PDF streams, in list order, into one new in-memory PDF using iTextSharp's PdfCopy.
 * The first document's first page size opens the output Document, after which every page of every
 * reader is imported and added with its own size. An empty list yields an empty stream.
 */
namespace FendeVan.Core.Tools
{
    using System.Collections.Generic;
    using System.IO;
    using global::iTextSharp.text;
    using global::iTextSharp.text.pdf;

    public class MergePdfTool : Interfaces.IMergePdfTool
    {
        public Stream MergePdf(List<Stream> documents)
        {
            using (var stream = new MemoryStream())
            {
                Document document = null;
                PdfCopy writer = null;
                PdfContentByte cb = null;

                for (int documentIndex = 0; documentIndex < documents.Count; documentIndex++)
                {
                    PdfReader reader = new PdfReader(documents[documentIndex]);
                    // Output objects are created from the first reader only, so they stay null
                    // when the list is empty and the close steps below are skipped.
                    if (documentIndex == 0)
                    {
                        document = new Document(reader.GetPageSizeWithRotation(1));
                        writer = new PdfCopy(document, stream);
                        document.Open();
                        cb = writer.DirectContent;
                    }

                    var pages = reader.NumberOfPages;
                    for (int pagesIter = 1; pagesIter <= pages && writer != null; pagesIter++)
                    {
                        document.SetPageSize(reader.GetPageSizeWithRotation(pagesIter));
                        PdfImportedPage page = writer.GetImportedPage(reader, pagesIter);
                        writer.AddPage(page);
                        int rotation = reader.GetPageRotation(pagesIter);
                        // Pages rotated a quarter turn get a matrix that turns them and shifts
                        // them up by the page height; all others use the identity matrix.
                        if (rotation == 90 || rotation == 270)
                        {
                            cb.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(pagesIter).Height);
                        }
                        else
                        {
                            cb.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                        }
                    }

                    reader.Close();
                }

                if (writer != null)
                {
                    writer.Flush();
                    writer.Close();
                }

                if (document != null)
                {
                    document.Close();
                }

                // The bytes are copied into a fresh stream at position 0 so the result outlives
                // the using block; the caller owns it.
                return new MemoryStream(stream.ToArray());
            }
        }
    }
}
