namespace PrilaZa
{
    public class RespRegisterClient: RespBase
    {
        public DataRegisterClient Data { get; set; }

        public RespRegisterClient()
        {
            // Data is created up front so callers never meet a null payload.
            Data = new DataRegisterClient();
        }
    }
}
