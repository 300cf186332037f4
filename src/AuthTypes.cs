namespace JaldeNia
{
    public enum AuthTypes
    {
        RegisterPlayFabAccount
    }
}
