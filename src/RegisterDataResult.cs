namespace JaldeNia
{
    public class RegisterDataResult
    {
        public bool result;
        public string message;
    }
}
