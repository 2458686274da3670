/*
 * Response holding two public lists, one of byte arrays and one of single-byte ids, both created
 * empty.
 */
using System;
using System.Collections.Generic;

namespace PrilaZa
{
    public class RespIcone : RespBase
    {
        public List<Byte[]> Icona = new List<byte[]>();
        public List<Byte> Idicona = new List<byte>();

        public RespIcone()
        {
        }
    }
}
