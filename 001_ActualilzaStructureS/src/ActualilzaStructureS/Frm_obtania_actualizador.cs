/*
 * Runs an update when the form loads. The handler joins the hidden label's text and name with a
 * resource string, passes the result through Cipher to get a descriptor, and deserializes that
 * JSON into MsDatoActualizacion. When SeDescargo is set, it extracts the named zip beside the
 * startup folder and copies its files over that folder. The load handler records success in the
 * static boolactualizaVersion and the target folder in PathStructures. Timer1_Tick, started in the
 * constructor, reads both once the progress bar reaches 100. Every failure shows a coded message
 * box and exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using Newtonsoft.Json;
using Updater;

namespace ActualilzaStructureS
{
    public class Frm_obtania_actualizador : Form
    {
        /// <summary>
        /// Shared between the load handler and the timer through boolactualizaVersion. It stays
        /// false until the whole load path succeeds.
        /// </summary>
        private static bool AplicacionActualizada = false;
        /// <summary>
        /// Holds the parent of the startup folder once an archive is applied. The timer builds the
        /// executable path from it.
        /// </summary>
        private static string strRootPath = string.Empty;

        public Frm_obtania_actualizador()
        {
            InitializeComponent();
            // Each tick advances the progress bar. Every error path stops this timer before
            // showing its message box.
            this.Timer1.Start();
        }

        /// <summary>
        /// Static, so the value outlives the form instance. The load handler resets it to false at
        /// the start.
        /// </summary>
        public static bool boolactualizaVersion { get => AplicacionActualizada; set => AplicacionActualizada = value; }
        public static string PathStructures { get => strRootPath; set => strRootPath = value; }

        /// <summary>
        /// Runs once on Load. Any failure shows a message, stops the timer and exits, so the
        /// timer's success branch is reached only when this method set boolactualizaVersion to
        /// true.
        /// </summary>
        private void frm_update_Load(object sender, EventArgs e)
        {
            #region Actualizar aplicacion
            try
            {
                // Variable de configuración
                string strRes = "";
                string strVersionChangeL = "";
                // Variable para encriptar
                Cipher clsCrypt = new Cipher();
                //Variables para la obtencion de datos para descarga de versión
                string strCompressedWorkDir = "";
                string strCompressedWorkDirPath = "";
                // Variable para guardar la aplicacion
                string strCurrentWorkingDirectoryPath = "";

                string strParcialDescargaVersionNew = "";
                string strDescargaVersionNew = "";
                // Cleared first so a value from an earlier run cannot make the timer report
                // success.
                boolactualizaVersion = false;

                // Joins the hidden label's Text and Name with a resource string. The label's Text
                // is then replaced with the decoded result, which is reused below both as input
                // and as the second argument to Cipher.
                strParcialDescargaVersionNew = lblsupprpaht.Text + lblsupprpaht.Name + Resources.SSi1eR;
                //Obtiene la dirección del repositorio donde guarda la app a actualizar
                lblsupprpaht.Text = clsCrypt.Cls_obtania_strDescifrarRuta(strParcialDescargaVersionNew);


                //Consultamos la existencia del proceso StructureS
                Process[] processCollection = Process.GetProcessesByName("StructureS");
                // Running instances of the named process are killed and waited on so their files
                // can be overwritten by the copy below. WaitForExit blocks until each one has
                // exited.
                if (processCollection.Count() > 0)
                {
                    // Terminamos cada instancia y esperamos su cierre para liberar sus archivos
                    foreach (Process proceso in processCollection)
                    {
                        proceso.Kill();
                        proceso.WaitForExit();
                    }
                }

                //Presentamos el año actual en pie de página
                DateTime dt = DateTime.Now;
                // Appends the current year to the footer text set in InitializeComponent.
                lblcopyrigth.Text = lblcopyrigth.Text + dt.Year.ToString();

                // Mostramos en pantalla la version del aplicativo
                string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                lblversion.Text = "Versión: " + Version;




                //instanciamos a la estructura de las propiedades de nuestro script update  
                MsDatoActualizacion MsDatoActualizacion = new MsDatoActualizacion();

                // Consumimos el ws
                strVersionChangeL = clsCrypt.Cls_obtania_strDescifrarDato(lblsupprpaht.Text);
                // An empty or null descriptor makes the result null, so the VersionStructures
                // access below throws and lands in the (103) catch. Invalid JSON throws here and
                // is handled the same way.
                MsDatoActualizacion = JsonConvert.DeserializeObject<MsDatoActualizacion>(strVersionChangeL);


                //si el source no es null practicamente si consumimos el webservice  
                if (MsDatoActualizacion.VersionStructures != null)
                {
                    // ponemos la nueva versión obtenida del web service  
                    lblversionactual.Text  = MsDatoActualizacion.VersionStructures;

                    // Builds the change log with one entry per line. A null MsMsDetalleVersionLst
                    // would throw into the (103) catch.
                    foreach (MsDetalleVersion item in MsDatoActualizacion.MsMsDetalleVersionLst)
                    {
                        strRes = strRes + item.DetalleVersion + '\n';
                    }

                    // When SeDescargo is false nothing is extracted, but the change log is still
                    // shown and the update is still marked done.
                    if (MsDatoActualizacion.SeDescargo)
                    {
                        //Obtiene la ruta raiz de la aplicacion
                        strCurrentWorkingDirectoryPath = Application.StartupPath;
                        //Se llena el directorio de la aplicación luego de la ejecución
                        PathStructures = Path.GetDirectoryName(strCurrentWorkingDirectoryPath);

                        // Work directory for the archive: PathStructures plus a decoded suffix.
                        // The zip is therefore expected at this directory plus NombreArchivo.
                        strCompressedWorkDir = PathStructures + clsCrypt.Cls_obtania_strDescifrarDato("GwAA//ss8BHZ69dcnwagx/ZI8fgk+pMC", lblsupprpaht.Text);
                        strCompressedWorkDirPath = strCompressedWorkDir + MsDatoActualizacion.NombreArchivo;
                        // Drops the last four characters (the extension) to name the folder the
                        // zip is expected to unpack into. For example, NombreArchivo "app.zip"
                        // gives "app", so files are read from strCompressedWorkDir + "app". A name
                        // shorter than four characters throws into the (103) catch.
                        strParcialDescargaVersionNew = MsDatoActualizacion.NombreArchivo.Substring(0, MsDatoActualizacion.NombreArchivo.Length - 4);
                        strDescargaVersionNew = strCompressedWorkDir + strParcialDescargaVersionNew;

                        string strCurrentApplicationWorkingDirectoryPath = Path.GetDirectoryName(strCurrentWorkingDirectoryPath);

                        try
                        {
                            // Removes a leftover folder from an earlier run, because
                            // ExtractToDirectory throws when a file it would write already exists.
                            if (Directory.Exists(strDescargaVersionNew))
                            {
                                Directory.Delete(strDescargaVersionNew, true);
                            }
                            ZipFile.ExtractToDirectory(strCompressedWorkDirPath, strCompressedWorkDir);

                            //Copiamos todos los archivos a la nueva carpeta
                            string[] files = Directory.GetFiles(strDescargaVersionNew, "*.*", SearchOption.AllDirectories);
                            // Mirrors the extracted tree into PathStructures by swapping the
                            // folder prefix in each path. For example,
                            // strDescargaVersionNew\bin\a.dll becomes PathStructures\bin\a.dll.
                            foreach (string file in files)
                            {
                                string newPath = file.Replace(strDescargaVersionNew, PathStructures);
                                // Creates subfolders that exist only in the new version. Folders
                                // that already exist are left as they are.
                                Directory.CreateDirectory(Path.GetDirectoryName(newPath));
                                // Overwrite is true, so archive files replace installed ones.
                                // Installed files that are not in the archive stay in place.
                                File.Copy(file, newPath, true);
                            }
                        }
                        catch (Exception eb)
                        {
                            // Stopped before the modal box so no tick runs while the message is
                            // open.
                            Timer1.Stop();
                            MessageBox.Show("(101) Error al actualizar StructureS Versión (" + lblversionactual.Text + "): " + eb.Message, "StructureS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                            // Cerramos la aplicación
                            this.Close();
                            // Liberamos los recursos utilizados por la aplicación.
                            this.Dispose();
                            // Terminamos de ejecutar la aplicación.
                            Application.Exit();
                            // No continuamos ni marcamos la versión como actualizada
                            return;
                        }
                        finally
                        {
                            // Runs on both success and failure, deleting the whole work directory,
                            // including the zip and its extracted folder.
                            System.IO.Directory.Delete(strCompressedWorkDir, true);
                        }
                    }

                    // Reached both after a successful copy and when SeDescargo is false.
                    rurlblchangelog.Text = strRes;
                    rurlblchangelog.SelectionAlignment = HorizontalAlignment.Left;

                    //Indicamos que se actualizó la versión en uso
                    boolactualizaVersion = true;
                }
                else
                {
                    // Reached when the descriptor deserialized but carried no VersionStructures.
                    Timer1.Stop();
                    MessageBox.Show("(102) Error al actualizar StructureS, no se alcanzo el repositorio, informe al administrador o escríbenos. (Contacto: desarrollo@soporte.example)", "StructureS", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // Cerramos la aplicación
                    this.Close();
                    // Liberamos los recursos utilizados por la aplicación.
                    this.Dispose();
                    // Terminamos de ejecutar la aplicación.
                    Application.Exit();
                }
            }
            catch (Exception ea)
            {
                // Catches failures from decoding, JSON, the process kill and anything before the
                // inner try. lblversionactual may still hold its designer text here.
                Timer1.Stop();
                MessageBox.Show("(103) Error al actualizar StructureS Versión (" + lblversionactual.Text + "): " + ea.Message, "StructureS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                // Cerramos la aplicación
                this.Close();
                // Liberamos los recursos utilizados por la aplicación.
                this.Dispose();
                // Terminamos de ejecutar la aplicación.
                Application.Exit();
            }
            #endregion
            
        }


        /// <summary>
        /// Starting from 0, reaching 100 takes 100 ticks, about 6 seconds at the 60 ms interval.
        /// The timer then stops.
        /// </summary>
        private void Timer1_Tick(object sender, EventArgs e)
        {
            #region Temporizador
            try
            {
                // Checked by equality, so stopping depends on the value landing exactly on 100.
                barraProgreso.Value = barraProgreso.Value + 1;
                if (barraProgreso.Value == 100)
                {
                    Timer1.Stop();
                }
                // Shows the success prompt. If the user answers No, the form stays open with the
                // timer stopped.
                if (barraProgreso.Value == 100 && boolactualizaVersion)
                {
                    DialogResult resultado = MessageBox.Show("Proceso Realizado con Exito!.\nLe gustaría ejecutar StructureS?", "StructureS", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (resultado == DialogResult.Yes)
                    {
                        // PathStructures is set only when SeDescargo was true. Otherwise it is
                        // empty and File.Exists checks the executable name with no folder before
                        // it.
                        string start = PathStructures + "\\StructureS.exe";
                        if (File.Exists(start))
                        {
                            Process otroprograma = new Process();
                            otroprograma.StartInfo.FileName = start;
                            otroprograma.Start();
                        }
                        else
                        {
                            MessageBox.Show("No encontramos a StructureS, por favor informe al administrador o escríbenos. (Contacto: desarrollo@soporte.example)", "StructureS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Cerramos la aplicación
                        this.Close();
                        // Liberamos los recursos utilizados por la aplicación.
                        this.Dispose();
                        // Terminamos de ejecutar la aplicación.
                        Application.Exit();
                    }
                }
                else
                {
                    // Also runs on every tick below 100, so a false flag ends the updater on the
                    // first tick.
                    if (!boolactualizaVersion)
                    {
                        Timer1.Stop();
                        MessageBox.Show("Existe problemas en el proceso realizado, por favor informe al administrador o escríbenos. (Contacto: desarrollo@soporte.example)", "StructureS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Cerramos la aplicación
                        this.Close();
                        // Liberamos los recursos utilizados por la aplicación.
                        this.Dispose();
                        // Terminamos de ejecutar la aplicación.
                        Application.Exit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Covers failures inside the tick itself, such as starting the process.
                Timer1.Stop();

                MessageBox.Show("(105) Error al iniciar temporizador,por favor informe al administrador o escríbenos. (Contacto: desarrollo@soporte.example). \n" + ex.Message, "StructureS", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Cerramos la aplicación
                this.Close();
                // Liberamos los recursos utilizados por la aplicación.
                this.Dispose();
                // Terminamos de ejecutar la aplicación.
                Application.Exit();
            }
            #endregion
        }
        #region componentes inicializados
        private Panel pnlproceso;
        private PictureBox pcblogo;
        /// <summary>
        /// Hidden label whose text the load handler reads and then overwrites with the decoded
        /// result.
        /// </summary>
        private Label lblsupprpaht;
        private Panel panel1;
        private Label lblversionactual;
        private Label lbldesversion;
        private RichTextBox rurlblchangelog;
        private Label lbldescontenidoversion;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread and can update controls directly.
        /// </summary>
        private Timer Timer1;
        private Cls_obtania_RJProgressBar barraProgreso;
        private Panel pnlpie;
        private Label lblversion;
        private Label lblcopyrigth;
        /// <summary>
        /// Owns components such as Timer1 so they are released together with the form.
        /// </summary>
        private IContainer components = null;
        #endregion

        /// <summary>
        /// Releases the components container, which owns Timer1, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It also wires the Load and Tick handlers and sets the 60 ms timer
        /// interval.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_obtania_actualizador));
            this.pnlproceso = new System.Windows.Forms.Panel();
            this.pcblogo = new System.Windows.Forms.PictureBox();
            this.lblsupprpaht = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblversionactual = new System.Windows.Forms.Label();
            this.lbldesversion = new System.Windows.Forms.Label();
            this.rurlblchangelog = new System.Windows.Forms.RichTextBox();
            this.lbldescontenidoversion = new System.Windows.Forms.Label();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.barraProgreso = new Cls_obtania_RJProgressBar();
            this.pnlpie = new System.Windows.Forms.Panel();
            this.lblversion = new System.Windows.Forms.Label();
            this.lblcopyrigth = new System.Windows.Forms.Label();
            this.pnlproceso.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcblogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.pnlpie.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlproceso
            // 
            this.pnlproceso.BackColor = System.Drawing.Color.White;
            this.pnlproceso.Controls.Add(this.pcblogo);
            this.pnlproceso.Location = new System.Drawing.Point(16, 1);
            this.pnlproceso.Name = "pnlproceso";
            this.pnlproceso.Size = new System.Drawing.Size(606, 120);
            this.pnlproceso.TabIndex = 60;
            // 
            // pcblogo
            // 
            this.pcblogo.ErrorImage = null;
            this.pcblogo.Image = ((System.Drawing.Image)(resources.GetObject("pcblogo.Image")));
            this.pcblogo.ImageLocation = "";
            this.pcblogo.InitialImage = null;
            this.pcblogo.Location = new System.Drawing.Point(100, 0);
            this.pcblogo.Name = "pcblogo";
            this.pcblogo.Size = new System.Drawing.Size(395, 120);
            this.pcblogo.TabIndex = 56;
            this.pcblogo.TabStop = false;
            // 
            // SSi1eR
            // 
            this.lblsupprpaht.AutoSize = true;
            this.lblsupprpaht.ForeColor = System.Drawing.Color.White;
            this.lblsupprpaht.Location = new System.Drawing.Point(22, 133);
            this.lblsupprpaht.Name = "SSi1eR";
            this.lblsupprpaht.Size = new System.Drawing.Size(58, 13);
            this.lblsupprpaht.TabIndex = 61;
            this.lblsupprpaht.Text = "1@igMe@";
            this.lblsupprpaht.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblversionactual);
            this.panel1.Controls.Add(this.lbldesversion);
            this.panel1.Controls.Add(this.rurlblchangelog);
            this.panel1.Controls.Add(this.lbldescontenidoversion);
            this.panel1.Location = new System.Drawing.Point(16, 156);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(606, 180);
            this.panel1.TabIndex = 63;
            // 
            // lblversionactual
            // 
            this.lblversionactual.AutoSize = true;
            this.lblversionactual.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblversionactual.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblversionactual.Location = new System.Drawing.Point(173, 12);
            this.lblversionactual.Name = "lblversionactual";
            this.lblversionactual.Size = new System.Drawing.Size(55, 15);
            this.lblversionactual.TabIndex = 126;
            this.lblversionactual.Text = "Version";
            // 
            // lbldesversion
            // 
            this.lbldesversion.AutoSize = true;
            this.lbldesversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldesversion.ForeColor = System.Drawing.Color.Black;
            this.lbldesversion.Location = new System.Drawing.Point(13, 12);
            this.lbldesversion.Name = "lbldesversion";
            this.lbldesversion.Size = new System.Drawing.Size(149, 15);
            this.lbldesversion.TabIndex = 125;
            this.lbldesversion.Text = "Nueva Versión StructureS:";
            // 
            // rurlblchangelog
            // 
            this.rurlblchangelog.BackColor = System.Drawing.Color.White;
            this.rurlblchangelog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rurlblchangelog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rurlblchangelog.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rurlblchangelog.Location = new System.Drawing.Point(16, 46);
            this.rurlblchangelog.Name = "rtxtrucinstitucion";
            this.rurlblchangelog.Size = new System.Drawing.Size(567, 120);
            this.rurlblchangelog.TabIndex = 124;
            this.rurlblchangelog.Text = "Datos";
            // 
            // lbldescontenidoversion
            // 
            this.lbldescontenidoversion.AutoSize = true;
            this.lbldescontenidoversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldescontenidoversion.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.lbldescontenidoversion.Location = new System.Drawing.Point(227, 28);
            this.lbldescontenidoversion.Name = "lbldescontenidoversion";
            this.lbldescontenidoversion.Size = new System.Drawing.Size(148, 15);
            this.lbldescontenidoversion.TabIndex = 123;
            this.lbldescontenidoversion.Text = "Contenido Nueva Versión:";
            // 
            // Timer1
            // 
            this.Timer1.Interval = 60;
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // barraProgreso
            // 
            this.barraProgreso.ChannelColor = System.Drawing.Color.Goldenrod;
            this.barraProgreso.ChannelHeight = 15;
            this.barraProgreso.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barraProgreso.ForeBackColor = System.Drawing.Color.White;
            this.barraProgreso.ForeColor = System.Drawing.Color.Goldenrod;
            this.barraProgreso.Location = new System.Drawing.Point(116, 107);
            this.barraProgreso.Name = "ObtaniaBarraProgreso";
            this.barraProgreso.ShowMaximun = false;
            this.barraProgreso.ShowValue = TextPosition.Right;
            this.barraProgreso.Size = new System.Drawing.Size(395, 44);
            this.barraProgreso.SliderColor = System.Drawing.Color.DodgerBlue;
            this.barraProgreso.SliderHeight = 25;
            this.barraProgreso.SymbolAfter = "";
            this.barraProgreso.SymbolBefore = "";
            this.barraProgreso.TabIndex = 65;
            // 
            // pnlpie
            // 
            this.pnlpie.BackColor = System.Drawing.Color.Goldenrod;
            this.pnlpie.Controls.Add(this.lblcopyrigth);
            this.pnlpie.Controls.Add(this.lblversion);
            this.pnlpie.ForeColor = System.Drawing.Color.Transparent;
            this.pnlpie.Location = new System.Drawing.Point(-1, 354);
            this.pnlpie.Name = "pnlpie";
            this.pnlpie.Size = new System.Drawing.Size(675, 29);
            this.pnlpie.TabIndex = 66;
            // 
            // lblversion
            // 
            this.lblversion.BackColor = System.Drawing.Color.Transparent;
            this.lblversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblversion.ForeColor = System.Drawing.Color.Black;
            this.lblversion.Location = new System.Drawing.Point(528, 3);
            this.lblversion.Name = "lblversion";
            this.lblversion.Size = new System.Drawing.Size(85, 20);
            this.lblversion.TabIndex = 63;
            this.lblversion.Text = "Versión:";
            this.lblversion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblcopyrigth
            // 
            this.lblcopyrigth.AutoSize = true;
            this.lblcopyrigth.ForeColor = System.Drawing.Color.Black;
            this.lblcopyrigth.Location = new System.Drawing.Point(221, 8);
            this.lblcopyrigth.Name = "lblcopyrigth";
            this.lblcopyrigth.Size = new System.Drawing.Size(162, 13);
            this.lblcopyrigth.TabIndex = 64;
            this.lblcopyrigth.Text = "© COPYRIGHT DORDEVIO ";
            // 
            // frm_update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(634, 381);
            this.Controls.Add(this.pnlpie);
            this.Controls.Add(this.barraProgreso);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblsupprpaht);
            this.Controls.Add(this.pnlproceso);
            this.ForeColor = System.Drawing.Color.White;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Frm_obtania_actualizador";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizador StructureS";
            this.Load += new System.EventHandler(this.frm_update_Load);
            this.pnlproceso.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcblogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlpie.ResumeLayout(false);
            this.pnlpie.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
