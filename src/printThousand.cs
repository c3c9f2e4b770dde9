/*
 * Writes each bet ticket as a small PDF under Application.dataPath/printHistory and sends it to
 * the system printer. The folder is hockey, thousand or future, chosen by
 * wheelrotation.TmainLogic.sceneNum being 3, 1 or anything else. GenerateFile lays out the header,
 * a three-column table of bets, totals and a barcode, then calls PrintFiles on the finished file.
 * reprint prunes the folder, fills the reprintObj entries with the remaining files and shows the
 * panel. pathSelect stores the chosen entry's path in CurrentDataPath, which ReprintButton and
 * ViewFile use and closePrint clears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = System.Object;
using Debug = UnityEngine.Debug;
using Font = iTextSharp.text.Font;

public class printThousand : MonoBehaviour
{
    public string path;
    public apiMain wheelrotation;
    public long codeDemo;
    private int tickNumT;
    private string columns;
    public string CurrentDataPath;
    public rePrintTwelve[] reprintObj;
    private string columnS;
    /// <summary>
    /// Sets how many files reprint keeps: no + 1 files stay after pruning.
    /// </summary>
    public int no;
    private string fileName;
    public newTabWebgl newtab;
    public RawImage imBar;
    private Texture2D tex;
    private rePrintTwelve reprintT;
    private string jk;
    private string mainT;
    public GameObject rePrintObj;
    public TextMeshProUGUI tmp;
    public void Start()
    {
        tex = new Texture2D(256, 256);
        
    }

    public void reprint()
    {
        // Same folder choice as GenerateFile, so the list shows tickets of the current scene.
        var directory = "";
        if (wheelrotation.TmainLogic.sceneNum == 3)
        {
            directory = Application.dataPath + "/printHistory/hockey/";
        }
        else if (wheelrotation.TmainLogic.sceneNum == 1)
        {
            directory = Application.dataPath + "/printHistory/thousand/";
        }
        else
        {
            directory = Application.dataPath + "/printHistory/future/";
        }

        var info = new DirectoryInfo(directory);
        var counter = 0;
        var actualCounter = 0;

        var files = new List<FileInfo>();
        // Counts files past index no. Example: no 7 and 10 files: indices 8 and 9 are counted, so
        // counter is 2 and two files are deleted, leaving 8.
        foreach (var file in info.GetFiles("*.pdf").OrderBy(f => f.Name))
        {
            files.Add(file);
            if (actualCounter>no)
            {
                counter++;
            }

            actualCounter++;
        }

        if (counter>0)
        {
           
            // The first counter files in name order, the oldest tickets, are the ones deleted.
            for (int i = 0; i < counter; i++)
            {
                files[i].Delete();
                
            }
        }

        var listNewFile = new List<FileInfo>(8);
        // The folder is read again so the list reflects the deletions.
        foreach (var file in info.GetFiles("*.pdf").OrderBy(f => f.Name))
        {
            listNewFile.Add(file);
        }
        counter = 0;
       // Walks backwards so the last name in order fills reprintObj[0]; reprintObj needs one entry
       // for each remaining file.
       for (int i = listNewFile.Count-1; i >=0 ; i--)
       {
           UnityEngine.Debug.Log(i);
           reprintObj[counter].dataPath = listNewFile[i].DirectoryName + "/" + listNewFile[i].Name;
           // Names containing "rep" or "del" stay listed but their buttons cannot be pressed.
           if (listNewFile[i].Name.Contains("rep")||listNewFile[i].Name.Contains("del"))
           {
               reprintObj[counter].button.interactable = false;
               
           }
           else
           {
               reprintObj[counter].button.interactable = true;
           }

           // Reverses the naming in GenerateFile. Example: "123(10_30(100(.pdf" loses ".pdf", gets
           // ":" back for "_", and each "(" becomes a run of spaces, spreading 123, 10:30 and 100
           // across the label.
           string label = listNewFile[i].Name.Substring(0,listNewFile[i].Name.Length-4).Replace("_" , ":").Replace("(","                ");
           
           reprintObj[counter].textName.text=label;
           counter++;
       }

       rePrintObj.SetActive(true);
    }

    public void closePrint()
    {
        // Cleared so ViewFile does nothing and ReprintButton finds no file until another entry is
        // picked.
        CurrentDataPath = null;
        wheelrotation.TmainLogic.reprintObj.SetActive(false);
    }

    public void pathSelect()
    {
        // Runs from an entry's click. The selected UI object must carry a rePrintTwelve, or the
        // next line throws.
        reprintT = EventSystem.current.currentSelectedGameObject.GetComponent<rePrintTwelve>();
        CurrentDataPath = reprintT.dataPath;
        fileName = reprintT.textName.text;
    }
    public void ReprintButton()
    {
        // Needs a path from pathSelect; a missing file stops here with nothing changed.
        if (File.Exists(CurrentDataPath))
        {
            Debug.Log("file found");
        }
        else
        {
            Debug.Log("file not found");
            return;
        }
        
        try
        {
            // Turned off once a reprint starts, and nothing in this method turns it back on.
            wheelrotation.TmainLogic.deleteButton.interactable = false;
            Process proc = new Process
            {
                StartInfo =
                {
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true,
                    FileName = CurrentDataPath,
                    Verb = "Print",
                }
            };
            // With UseShellExecute and the Print verb, Windows opens the PDF in the program
            // registered to print it; Start returns without waiting for the print.
            proc.Start();
            proc.EnableRaisingEvents = true;
            // Exited is raised off the Unity main thread. Only file work is done here, on the path
            // printed, whatever is selected by then. Adding "reprinted" puts "rep" in the name,
            // which disables the entry in the next listing.
            var printed = CurrentDataPath;
            proc.Exited += (sender, args) =>
            {
                var pathChange = printed.Substring(0,printed.Length-4);
                File.Move(printed, pathChange+"     reprinted.pdf");
            };
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void GenerateFile(String tickNum, String time , string re)
    {
        // ':' is not allowed in Windows file names; reprint turns '_' back into ':' for the label.
        var fileTime = time.Replace(":", "_");
        if (wheelrotation.TmainLogic.sceneNum==3)
        {
              // Fields are separated by '(' and one more '(' comes before .pdf, which reprint
              // turns into spaces. Hockey files carry betMoney and the other folders betMoney * 2.
              path = Application.dataPath + "/printHistory/hockey/" + tickNum +
                      "(" + fileTime +
                      "(" + wheelrotation.TmainLogic.betMoney.ToString()+"(" + ".pdf";
        }
        else if (wheelrotation.TmainLogic.sceneNum==1)
        {
            // Example: tickNum 123, time 10:30 and betMoney 50 give 123(10_30(100(.pdf.
            path = Application.dataPath + "/printHistory/thousand/" + tickNum +
                     "(" + fileTime +
                   
                     "(" + (wheelrotation.TmainLogic.betMoney*2).ToString()+"(" + ".pdf";
        }
        else
        {
            path = Application.dataPath + "/printHistory/future/" + tickNum +
                  "(" + fileTime +
                  "(" + (wheelrotation.TmainLogic.betMoney*2).ToString()+"(" + ".pdf";
        }
           
            // FileMode.Create overwrites a file of the same name, so a repeated ticket number
            // replaces its PDF.
            using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                // A narrow, tall page of 210 by 800 points with 1-point margins.
                Document doc = new Document(new iTextSharp.text.Rectangle(210, 800), 1, 1, 1, 1);

                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.NewPage();

                iTextSharp.text.Font fontParagraph = FontFactory.GetFont("Arial", 8, iTextSharp.text.Font.BOLD,
                    BaseColor.Black);
                Paragraph ret = new Paragraph(string.Format("                        " + loginID.logedId), fontParagraph);
                ret.Alignment = Element.ALIGN_LEFT;

                Paragraph tm = new Paragraph(string.Format("   Draw Time :" + time), fontParagraph);
                tm.Alignment = Element.ALIGN_LEFT;

                doc.Add(tm);

                // Scene 1 tickets use the 15M prefix and all others 15D; the barcode below uses
                // the same text.
                if (wheelrotation.TmainLogic.sceneNum==1)
                {
                    var tn = new Paragraph(string.Format("   Ticket Number  : 15M" + tickNum),
                     fontParagraph);
                tn.Alignment = Element.ALIGN_LEFT;
                doc.Add(tn);
                }
                else
                {
                    var tn = new Paragraph(string.Format("   Ticket Number  : 15D" + tickNum),
                     fontParagraph);
                tn.Alignment = Element.ALIGN_LEFT;
                doc.Add(tn);
                }
                
                var dd = new Paragraph(string.Format("   DOP    :   " + re),
                    fontParagraph);
                dd.Alignment = Element.ALIGN_LEFT;
                doc.Add(dd);

                if (wheelrotation.TmainLogic.sceneNum==3)
                {
                    var r = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId+ "  3D"),
                                    fontParagraph);
                                r.Alignment = Element.ALIGN_LEFT;
                                doc.Add(r);
                }
                else
                {
                    var r = new Paragraph(string.Format("   Retailer ID  : " + loginID.logedId + "     "),
                                    fontParagraph);
                                r.Alignment = Element.ALIGN_LEFT;
                                doc.Add(r);
                }

                var form = new Paragraph(string.Format("------------------------------------------------"), fontParagraph);
                form.Alignment = Element.ALIGN_LEFT;
                doc.Add(form);
                var form2 = new Paragraph(string.Format("   Num   Qty    Num   Qty    Num   Qty"), fontParagraph);
                form2.Alignment = Element.ALIGN_LEFT;
                doc.Add(form2);
                Paragraph blank = new Paragraph(string.Format("                             "), fontParagraph);
                blank.Alignment = Element.ALIGN_LEFT;
                doc.Add(blank);

            Font fontTilte = FontFactory.GetFont("Arial", 9, Font.BOLD, BaseColor.Black);
            Font fontPrint = FontFactory.GetFont("Arial", 7, Font.BOLD, BaseColor.Black);

            // Three columns to match the Num/Qty heading. iTextSharp leaves out a row that is not
            // full.
            PdfPTable tablePrint = new PdfPTable(3);
            tablePrint.WidthPercentage = 65;


            if ( wheelrotation.TmainLogic.sceneNum==1)
            {
                UnityEngine.Debug.Log(wheelrotation.TmainLogic.betvalue.Count);
                
                // One cell for each betvalue entry: its key, spaces, then its value.
                foreach (var entry in wheelrotation.TmainLogic.betvalue)
                {
                    columns = entry.Key + "      " + entry.Value.ToString();

                    tablePrint.AddCell(new PdfPCell(new Phrase(columns, fontPrint)));
                }

                // Two blank cells complete a last row that holds one or two entries. Example: 4
                // entries make 6 cells in two full rows, while 3 entries plus 2 blanks leave a
                // partial row of blanks that is not drawn.
                for (var j=0 ; j < (2); j++)
                {
                    tablePrint.AddCell(new PdfPCell(new Phrase("   ", fontPrint)));
                }
            }
            else
            {
                for (int j = 0; j < wheelrotation.fields.Length; j++)
                {
                    // Only fields whose text is longer than one character are printed, each with
                    // objname, the text and the multiplier.
                    if (wheelrotation.fields[j].inputfield.text.Length>1)
                    {
                        columns = wheelrotation.fields[j].objname + wheelrotation.fields[j].inputfield.text+"    "+ wheelrotation.TmainLogic.multiplier.ToString();
                
                        tablePrint.AddCell(new PdfPCell(new Phrase(columns, fontPrint)));
                    }
                }
                
                var str = "";
                
                // Only odd indices are read. Each used entry prints every number from fromField to
                // toField inclusive, and prints nothing if from is above to.
                for (var i = 1; i < wheelrotation.pattarange.Length; i += 2)
                {
                    if (wheelrotation.pattarange[i].toField.text.Length>1)
                    {
                        // Once toField has two or more characters, both fields must hold integers,
                        // or int.Parse throws.
                        var toNum = int.Parse(wheelrotation.pattarange[i].toField.text);
                        var fromNum = int.Parse(wheelrotation.pattarange[i].fromField.text);
                        // A pattaName longer than three characters pads numbers to three digits,
                        // otherwise to two. Example: 7 to 9 prints 007, 008, 009 in the first case
                        // and 07, 08, 09 in the second.
                        if (wheelrotation.pattarange[i].pattaName.Length>3)
                        {
                            UnityEngine.Debug.Log(wheelrotation.pattarange[i].pattaName);
                        
                            for (var k = fromNum; k <= toNum; k++)
                            {
                                str = k.ToString();

                                if (k < 10)
                                {
                                    str = "00"+k.ToString();
                                }
                                else if (k < 100)
                                {
                                    str = "0"+k.ToString();
                                }
                            
                                columns = wheelrotation.pattarange[i].pattaPr + str + "    "+ wheelrotation.TmainLogic.multiplier.ToString();
                                tablePrint.AddCell(new PdfPCell(new Phrase(columns, fontPrint)));
                            }
                        }
                        else
                        {
                            for (var k = fromNum; k <= toNum; k++)
                            {
                                str = k.ToString();

                                if (k < 10)
                                {
                                    UnityEngine.Debug.Log(k);
                                    str = "0" + k.ToString();
                                }

                                columns = wheelrotation.pattarange[i].pattaPr +str + "    "+ wheelrotation.TmainLogic.multiplier.ToString();
                                tablePrint.AddCell(new PdfPCell(new Phrase(columns, fontPrint)));
                            }
                        }
                    }
                }
                
                for (var j=0 ; j < (2); j++)
                {
                    tablePrint.AddCell(new PdfPCell(new Phrase("   ", fontPrint)));
                }
            }

               
                Paragraph pre = new Paragraph();
                pre.IndentationLeft = 7;
                tablePrint.HorizontalAlignment = Element.ALIGN_LEFT;
                pre.Add(tablePrint);
                pre.Alignment = Element.ALIGN_LEFT;
                doc.Add(pre);
                // Hockey tickets show quantity as betMoney divided by multiplier and points as
                // betMoney. The others show betMoney * 2, the same amount as in the file name.
                if (wheelrotation.TmainLogic.sceneNum==3)
                {
                    var forms = new Paragraph(string.Format("   Qty  : "+(wheelrotation.TmainLogic.betMoney / wheelrotation.TmainLogic.multiplier).ToString()+"          Points  : "+wheelrotation.TmainLogic.betMoney.ToString()), fontParagraph);
                forms.Alignment = Element.ALIGN_LEFT;
                doc.Add(forms);
                }
                else
                {
                    var forms = new Paragraph(string.Format("   Points  : "+(wheelrotation.TmainLogic.betMoney*2).ToString()), fontParagraph);
                    forms.Alignment = Element.ALIGN_LEFT;
                    doc.Add(forms);
                }

                Paragraph nb = new Paragraph(string.Format("                                    "), fontParagraph);
                nb.Alignment = Element.ALIGN_LEFT;
                doc.Add(nb);
              
                Paragraph nbs = new Paragraph(string.Format("                                    "), fontParagraph);
                nbs.Alignment = Element.ALIGN_LEFT;
                doc.Add(nbs);

                // The barcode image is made through the writer's direct content, so it must be
                // created before the document closes.
                PdfContentByte cb = writer.DirectContent;
                Barcode128 code128 = new Barcode128();
                code128.TextAlignment = Element.ALIGN_LEFT;
                if (wheelrotation.TmainLogic.sceneNum == 1)
                {
                    code128.Code ="15M"+ tickNum;
                }
                else
                {
                    code128.Code ="15D"+ tickNum;
                }
                code128.StartStopText = false;
                code128.CodeType = Barcode.EAN13;
                code128.Extended = true;
                iTextSharp.text.Image img128 = code128.CreateImageWithBarcode(cb, iTextSharp.text.BaseColor.Black,
                    iTextSharp.text.BaseColor.Black);
                Paragraph bar = new Paragraph("       ");
                bar.Add(new Chunk(img128, 0, 0));
                bar.Alignment = Element.ALIGN_LEFT;
                doc.Add(bar);

                Paragraph fp = new Paragraph(string.Format("   FOR AMUSEMENT PURPOSE ONLY."), fontParagraph);
                fp.Alignment = Element.ALIGN_LEFT;
                doc.Add(fp);

                // Closing here and then leaving the using block flushes the stream, so the whole
                // file is on disk before PrintFiles opens it.
                doc.Close();
                writer.Close();
                
            }

            PrintFiles();
            
    }

    private void BtnGenerate_Click()
    {
    }
    

    private void PrintFiles()
    {
        UnityEngine.Debug.Log(path);
        // path stays null until GenerateFile first runs.
        if (path==null)
        {
            return;
            
        }
        if (!File.Exists(path))
        {
            Debug.Log("file not found");
            return;
        }
        
        try
        {
          
            using Process proc = new Process
            {
                StartInfo =
                {
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Normal,
                    UseShellExecute = true,
                    FileName = path,
                    Verb = "Print",
                }
            };
            // Same print verb as ReprintButton, but the file is not renamed afterwards.
            proc.Start();
            proc.EnableRaisingEvents = true;
            proc.Exited += (sender, args) =>
            {
               
            };
          
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void ViewFile()
    {
        // Requires a path from pathSelect. Application.OpenURL hands the file path to the system
        // to open.
        if (CurrentDataPath != null && CurrentDataPath.Length>2)
        {
            UnityEngine.Debug.Log(CurrentDataPath);
            Application.OpenURL(CurrentDataPath);
        }
    }
}
