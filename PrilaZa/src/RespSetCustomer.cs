/*
 * Response whose nullable int Data is set to 0 by the constructor, not left null.
 */
using System;

namespace PrilaZa
{
    public class RespSetCustomer:RespBase
    {
        public Nullable<int> Data { get; set; }

        public RespSetCustomer()
        {
            Data=0;
        }

    }
}
