/*
 * Declares private delegate types inside the partial FrmUartChart form, giving named signatures
 * for setting an object's enabled state, handling a received byte buffer, and running setup
 * routines.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Security.AccessControl;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System.Linq.Expressions;
using FontAwesome.Sharp;
using MetroFramework.Drawing.Html;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ListView;
using System.Media;
using Steema.TeeChart.Export;
using Steema.TeeChart.Tools;

namespace DataLink
{
    public partial class FrmUartChart : Form
    {
        /// <summary>
        /// The target is typed as object, so this one signature can cover items of any type.
        /// </summary>
        delegate void Dele_SetEnabled(object obj, bool status);
        delegate void Dele_InitMember();
        /// <summary>
        /// Carries only the raw byte array, with no offset or count.
        /// </summary>
        delegate void Dele_ParseUartBuf(byte[] buf);
        /// <summary>
        /// The single bool is the only input this setup signature takes.
        /// </summary>
        delegate void Dele_InitAxes(bool isReal);
        delegate void Dele_InitDynamicData();
        delegate void Dele_InitChart();
        delegate void Dele_InitData();
        delegate void Dele_InitSeries();
        delegate void Dele_InitChannelControls();
    }
}
