/*
 * Writes a receipt PDF for the current ticket, sends it to the system printer, and lists the PDFs
 * in the printHistory/horse folder for reprinting. GenerateFile builds the PDF from the ticket
 * number, draw time, stake and the entries of wheelrotation.all with positive Money, then
 * PrintFiles hands it to the shell Print verb. reprint trims the folder to eight PDFs and fills
 * the reprintObj rows from the files left, using each file name as the row label. A row click must
 * go through pathSelect, which sets CurrentDataPath and reprintT, before ReprintButton or ViewFile
 * can act on that file; closePrint clears the path.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TMPro;
using UnityEngine.EventSystems;
using System;
using System.Linq;

public class print2 : MonoBehaviour
{
     /// <summary>
     /// Path of the last generated PDF; PrintFiles does nothing while it is null or the file is
     /// missing.
     /// </summary>
     public string path;
     public mainLogicATwo2 wheelrotation;
     public long codeDemo;
     /// <summary>
     /// File chosen by pathSelect; null after closePrint, which makes ViewFile do nothing.
     /// </summary>
     public string CurrentDataPath;
     /// <summary>
     /// Row widgets filled by reprint in order; at least eight entries are needed to cover a full
     /// folder after trimming.
     /// </summary>
     public rePrintTwelve[] reprintObj;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    public void reprint()
    {
       
        DirectoryInfo directoryInfo = new DirectoryInfo(Application.dataPath + "/printHistory/horse/");
        int i = 0, j = 0;
        List<FileInfo> fileinfolist = new List<FileInfo>();

        FileInfo[] filinfo = directoryInfo.GetFiles("*.pdf");

         
        // j counts the files and i counts those past the eighth, so i ends as the surplus over
        // eight: 11 files give i = 3, and 5 files give 0.
        foreach (FileInfo fileInfo in filinfo)
        {
            fileinfolist.Add(fileInfo);
            if(j > 7)
            {
                i++;
            }
            j++;
        }
            
        if(i > 0)
        {
            for(int k = 0; k < i; k++)
            {
                // The surplus is deleted from the front of the GetFiles order, which keeps the
                // last eight in that order.
                fileinfolist[k].Delete();
            }
        }
        List<FileInfo> fileinfolist2 = new List<FileInfo>(8);
        // The folder is listed again so the rows reflect the deletions.
        foreach (FileInfo fileInfo in directoryInfo.GetFiles("*.pdf"))
        {
            fileinfolist2.Add(fileInfo);
          

        }
        i = 0;
        // Rows are filled from the end of the listing backward, so reprintObj[0] shows the last
        // file GetFiles returned.
        for (int p = fileinfolist2.Count - 1 ; p >= 0; p--)
        {
            UnityEngine.Debug.Log(p);
            reprintObj[i].dataPath = fileinfolist2[p].DirectoryName + "/" + fileinfolist2[p].Name;
            // Files whose names contain rep or del get a disabled button, so they cannot be
            // reprinted from the list.
            if (fileinfolist2[p].Name.Contains("rep") || fileinfolist2[p].Name.Contains("del"))
            {
                reprintObj[i].button.interactable = false;
            }
            else
            {
                reprintObj[i].button.interactable = true;
            }
            
            // The label reverses the naming in GenerateFile: with ticket 123, draw 3:05 and stake
            // 20, the file 123(3_05(20(.pdf loses .pdf, _ becomes : and each ( becomes a run of
            // spaces, showing 123, 3:05 and 20 in columns.
            string name = fileinfolist2[p].Name.Substring(0,fileinfolist2[p].Name.Length - 4).Replace("_", ":").Replace("(", "           ");
            reprintObj[i].textName.text = name;
            i++;

        }
    }
    public void closePrint()
    {
        CurrentDataPath = null;
        wheelrotation.reprintObj.SetActive(false);
    } 
    public void pathSelect()
    {
        // Reads the row from the UI object currently selected, so this must run from a click on a
        // rePrintTwelve row; fileName keeps that row's label.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;

    }
     
    private rePrintTwelve reprintT;
    private string fileName;
    public void ReprintButton()
    {
       
        // reprintT must already be set by pathSelect. The button is disabled before the file
        // check, so it stays off even when the file is missing.
        reprintT.button.interactable = false;
        if (System.IO.File.Exists(CurrentDataPath))
        {
            UnityEngine.Debug.Log("file found");
        }
        else
        {
            UnityEngine.Debug.Log("file not found");
            return;
        }
        try
        {
            // Printing goes through the shell's Print verb for the file type, which needs
            // UseShellExecute; any failure to start is caught and logged.
            ProcessStartInfo info = new ProcessStartInfo();
            info.Verb = "Print";
            info.FileName = CurrentDataPath;
            info.CreateNoWindow = true;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            info.UseShellExecute = true;
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo = info;
            p.Start();
            // Exited fires only when a process was actually started and then ends. The handler
            // renames the file printed with "reprinted", which makes it contain "rep", so reprint()
            // later disables its button.
            p.EnableRaisingEvents = true;
            // printed holds its own copy of the path, so the handler renames the file that was
            // printed even if CurrentDataPath changes before the process exits.
            string printed = CurrentDataPath;
            p.Exited += (sender, e) => { string pathChange = printed.Substring(0, printed.Length - 4);File.Move(printed, pathChange + "     reprinted.pdf"); };

        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.Log(e);
        }
    }
    public void GenerateFile()
    {
        // The name joins the ticket number, the draw time as h_mm and the stake with ( separators,
        // and reprint turns these back into a row label.
        path = Application.dataPath + "/printHistory/horse/" + wheelrotation.ticketNumprint + "(" + wheelrotation.dateValue5.ToString("h_mm") + "(" + wheelrotation.betMoneyTarget.ToString() + "(" + ".pdf";
       
        // An existing file of the same name is truncated first.
        using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {



        // A 210 by 800 point page with 1-point margins gives a narrow receipt strip.
        Document document = new Document(new Rectangle(210f, 800f), 1, 1, 1, 1);
        PdfWriter writer = PdfWriter.GetInstance(document, fileStream);
        document.Open();

        document.NewPage();
      
        iTextSharp.text.Font font = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
        iTextSharp.text.Paragraph header = new iTextSharp.text.Paragraph(string.Format("                        " + loginID.logedId), font);

        header = new iTextSharp.text.Paragraph(string.Format("Draw Time :" + wheelrotation.nextDrawText.text + " Date: " + DateTime.Today.ToString()), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("Ticket Number  : "+wheelrotation.ticketNumprint), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("                                    "), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("                                    "), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        PdfContentByte cb = writer.DirectContent;

        // The barcode encodes the ticket number and is drawn with its readable text, with bars and
        // text both black.
        Barcode128 code128 = new Barcode128();
        code128.TextAlignment = Element.ALIGN_LEFT;
        code128.Code = wheelrotation.ticketNumprint;
        code128.StartStopText = false;
        code128.CodeType = Barcode.EAN13;
        code128.Extended = true;
        iTextSharp.text.Image img = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.Black, iTextSharp.text.BaseColor.Black);
        header = new iTextSharp.text.Paragraph();
        header.Add(new Chunk(img, 0, 0));
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);

        header = new iTextSharp.text.Paragraph(string.Format("DOP    :   " + System.DateTime.Now.ToString()), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("Retailer ID  : " + loginID.logedId + "    Horse Game"), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("--------------------------------------------------------"), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("Name                     Qty"), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        header = new iTextSharp.text.Paragraph(string.Format("--------------------------------------------------------"), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);
        
        iTextSharp.text.Font numFont = iTextSharp.text.FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black);
        // Only entries with positive Money get a line. The gap between name and quantity differs
        // by index, and an index past 9 matches no case and adds an empty paragraph.
        for (int i = 0; i < wheelrotation.all.Length; i++)
        {
            if(wheelrotation.all[i].Money > 0)
            {
            header = new iTextSharp.text.Paragraph();
            switch (i)
            {
                case 0:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 1:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 2:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 3:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                     " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 4:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                 " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 5:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                   " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                     break;
                case 6:
                        header.Add(new Phrase(wheelrotation.all[i].names + "          " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                     break;
                case 7:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                         " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 8:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                      " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                    break;
                case 9:
                        header.Add(new Phrase(wheelrotation.all[i].names + "                        " + wheelrotation.all[i].Money.ToString(), numFont));
                        
                   break;
          }


            header.Alignment = Element.ALIGN_LEFT;
            document.Add(header);
            UnityEngine.Debug.Log("image");
        }
        }
        header = new iTextSharp.text.Paragraph(string.Format("-----------------------------------------------------------"), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);

        header = new iTextSharp.text.Paragraph(string.Format("Points  : " + wheelrotation.betMoneyTarget.ToString()), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);

        header = new iTextSharp.text.Paragraph(string.Format("FOR AMUSEMENT PURPOSE ONLY."), font);
        header.Alignment = Element.ALIGN_LEFT;
        document.Add(header);

        // The document is closed inside the using block, so the PDF is complete before the stream
        // closes and PrintFiles looks for the file.
        document.Close();
        writer.Close();
        }
        // Every generated receipt is sent to the printer right away.
        PrintFiles();

    }
    private int noOfAns = 90;
    private string threeGap = "     ", fourGap = "    ", fiveGap = " ";
    
    private void PrintFiles()
    {
        UnityEngine.Debug.Log(path);
        if (path == null)
        {
            return;
        }

        if (System.IO.File.Exists(path))
        {
            UnityEngine.Debug.Log("file found");
        }
        else
        {
            UnityEngine.Debug.Log("file not found");
            return;
        }
        try
        {
            ProcessStartInfo info = new ProcessStartInfo();
            info.Verb = "Print";
            info.FileName = path;
            info.CreateNoWindow = true;
            info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
            info.UseShellExecute = true;
            using System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo = info;
            // Disposing p at the end of the try block does not stop the process it started.
            p.Start();

        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.Log(e);
        }
    }
    public void ViewFile()
    {
        if (CurrentDataPath != null)
        {
            // Opens the PDF path through Application.OpenURL, which leaves the choice of viewer to
            // the platform.
            Application.OpenURL(CurrentDataPath);
        }
    }
    
}
