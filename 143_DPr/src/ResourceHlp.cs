namespace DPr
{
    /// <summary>
    /// Marks the customer program's assembly: the dialog service (CalneDex) looks here for the
    /// intro pages ("CalneDex.s.i.&lt;product&gt;.html") it does not carry itself.
    /// </summary>
    public static class ResourceHlp
    {
    }
}
