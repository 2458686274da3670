namespace PrilaZa
{
    /// <summary>
    /// Closes the dialog that is open when the panel send starts, if one is.
    /// </summary>
    public interface ICustomDiag
    {
        void CloseDial();
    }
}
