/*
 * Paints a ProgressBar itself instead of letting the native control draw. Each paint clears the
 * control to the parent's colour and fills a full-width channel. It then fills a slider whose
 * width is proportional to Value and, unless ShowValue is None, draws the value text on a filled
 * box. Every property setter calls Invalidate, so any change shows on the next paint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ActualilzaStructureS
{
    /// <summary>
    /// Barra de progreso que se dibuja a sí misma: un canal, un deslizador proporcional
    /// al valor y el texto del valor en la posición que indica ShowValue.
    /// </summary>
    public class Cls_obtania_RJProgressBar : ProgressBar
    {
        #region Campos
        private Color ColorCanal = Color.LightSteelBlue;
        private Color ColorDeslizador = Color.RoyalBlue;
        private Color ColorFondoTexto = Color.White;
        private int intAltoCanal = 6;
        private int intAltoDeslizador = 6;
        private TextPosition PosicionTexto = TextPosition.Right;
        private string strSimboloAntes = "";
        private string strSimboloDespues = "";
        private bool boolMostrarMaximo = false;
        #endregion

        /// <summary>
        /// UserPaint hands all drawing to OnPaint, and AllPaintingInWmPaint with
        /// OptimizedDoubleBuffer draws the clear-then-fill sequence in one buffered pass without
        /// flicker.
        /// </summary>
        public Cls_obtania_RJProgressBar()
        {
            // La barra se pinta completa en OnPaint
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Propiedades
        public Color ChannelColor { get => ColorCanal; set { ColorCanal = value; this.Invalidate(); } }
        public Color SliderColor { get => ColorDeslizador; set { ColorDeslizador = value; this.Invalidate(); } }
        public Color ForeBackColor { get => ColorFondoTexto; set { ColorFondoTexto = value; this.Invalidate(); } }
        public int ChannelHeight { get => intAltoCanal; set { intAltoCanal = value; this.Invalidate(); } }
        public int SliderHeight { get => intAltoDeslizador; set { intAltoDeslizador = value; this.Invalidate(); } }
        public TextPosition ShowValue { get => PosicionTexto; set { PosicionTexto = value; this.Invalidate(); } }
        public string SymbolBefore { get => strSimboloAntes; set { strSimboloAntes = value; this.Invalidate(); } }
        public string SymbolAfter { get => strSimboloDespues; set { strSimboloDespues = value; this.Invalidate(); } }
        public bool ShowMaximun { get => boolMostrarMaximo; set { boolMostrarMaximo = value; this.Invalidate(); } }
        #endregion

        #region Pintado
        /// <summary>
        /// Left empty because OnPaint clears the whole surface; a background pass here would only
        /// be painted over.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // El fondo se pinta en OnPaint
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graficos = e.Graphics;
            // With no parent, the control's own BackColor is used.
            graficos.Clear(this.Parent != null ? this.Parent.BackColor : this.BackColor);

            // Canal y deslizador centrados en el alto del control
            int intAnchoDeslizador = this.Maximum > this.Minimum
                ? (int)((long)(this.Value - this.Minimum) * this.Width / (this.Maximum - this.Minimum))
                : 0;
            // The slider width is computed in long so that (Value - Minimum) * Width can't
            // overflow int, and it is 0 when Maximum <= Minimum, which avoids a division by zero;
            // Minimum 0, Maximum 200, Value 50 and Width 400 give 50 * 400 / 200 = 100 px.
            using (SolidBrush brochaCanal = new SolidBrush(ColorCanal))
            using (SolidBrush brochaDeslizador = new SolidBrush(ColorDeslizador))
            {
                // The bars are vertically centred: Height 20 and ChannelHeight 6 put the channel
                // at y = (20 - 6) / 2 = 7, and the slider drawn next covers its left part.
                graficos.FillRectangle(brochaCanal, 0, (this.Height - intAltoCanal) / 2, this.Width, intAltoCanal);
                if (intAnchoDeslizador > 0)
                {
                    graficos.FillRectangle(brochaDeslizador, 0, (this.Height - intAltoDeslizador) / 2, intAnchoDeslizador, intAltoDeslizador);
                }
            }

            // With None only the bars are drawn.
            if (PosicionTexto == TextPosition.None)
            {
                return;
            }

            // Texto del valor: símbolo antes, valor, símbolo después y opcionalmente el máximo
            string strTexto = strSimboloAntes + this.Value + strSimboloDespues;
            if (boolMostrarMaximo)
            {
                // SymbolAfter "%", Value 50, Maximum 200 and ShowMaximun on give "50%/200"; the
                // maximum gets no symbols.
                strTexto = strTexto + "/" + this.Maximum;
            }
            Size tamanoTexto = TextRenderer.MeasureText(strTexto, this.Font);
            int intX;
            switch (PosicionTexto)
            {
                case TextPosition.Left:
                    intX = 0;
                    break;
                case TextPosition.Center:
                    intX = (this.Width - tamanoTexto.Width) / 2;
                    break;
                // The text's right edge meets the slider's end, clamped at 0: a 100 px slider and
                // 30 px text give x = 70.
                case TextPosition.Sliding:
                    intX = System.Math.Max(0, intAnchoDeslizador - tamanoTexto.Width);
                    break;
                // Right and any other value put the text against the right edge.
                default:
                    intX = this.Width - tamanoTexto.Width;
                    break;
            }
            Rectangle rectTexto = new Rectangle(intX, (this.Height - tamanoTexto.Height) / 2, tamanoTexto.Width, tamanoTexto.Height);
            using (SolidBrush brochaFondoTexto = new SolidBrush(ColorFondoTexto))
            {
                // The box is filled first so the text stays readable over both channel and slider.
                graficos.FillRectangle(brochaFondoTexto, rectTexto);
            }
            // The box is exactly the measured size, so centring inside it keeps the text where
            // intX placed it.
            TextRenderer.DrawText(graficos, strTexto, this.Font, rectTexto, this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
        #endregion
    }
}
