namespace CYSAREX.ControlLib.ViewData.Model
{
    /// <summary>
    /// What TSProgressDialog shows: the dialog texts plus the bar's value and mode.
    /// </summary>
    public class ProgressDialogModel : DialogModel
    {
        public double ValueProcessed { get; set; }
        public bool IsIndeterminate { get; set; }
    }
}
