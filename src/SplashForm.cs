using System;
using System.Windows.Forms;

namespace CivilProt
{
  public partial class SplashForm : Form
  {
    /// <summary>
    /// Holds the chosen municipality once CloseScreen runs; -1 until then.
    /// </summary>
    public int municipalityId = -1;

    private Timer Clock = new Timer();

    public SplashForm()
    {
      InitializeComponent();

      Utils.Localize(this);

      Text = Utils.GetAppName();

      sys_municipalities.Init(comboMunicipality, true);
      if (0 == comboMunicipality.Items.Count)
      {
        throw new Exception("There are no municipalities in the database");
      }
      // With a single municipality the picker is hidden, and the timer closes the form with that
      // entry selected; with several the form waits for Go.
      bool	onlyOne = (1 == comboMunicipality.Items.Count);
      if (onlyOne)
      {
        labelMunicipality.Visible = false;
        comboMunicipality.Visible = false;
        buttonGo.Visible = false;
      }
      comboMunicipality.SelectedIndex = 0;

      // The handler is attached after Enabled. It still receives the first tick, because ticks
      // arrive through the message loop.
      Clock.Interval = sys_config.GetSplashTimeMs();
      Clock.Enabled = onlyOne;
      Clock.Tick += new EventHandler(Timer_Tick);
    }

    //// Form closes when the timer goes off.
    public void Timer_Tick(Object sender, EventArgs eArgs)
    {
      CloseScreen();
    }

    private void buttonGo_Click(object sender, EventArgs e)
    {
      CloseScreen();     
    }

    private void CloseScreen()
    {
      municipalityId = sys_municipalities.Get(comboMunicipality);
      Clock.Stop();
      Close();
    }
  }
}
