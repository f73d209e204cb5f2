namespace CalneDex.SV
{
    public partial class D : ID
    {
    }
}
