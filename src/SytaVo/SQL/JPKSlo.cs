/*
 * Defines three classes that hold only Int64 constants; because they are const, each value is
 * compiled into any code that uses it.
 */
using ZenriBex;
using System;
using System.Data.SqlClient;

namespace SytaVo.SQL
{
    internal class JPKSloODN
    {
        public const Int64 MK = 1;
        public const Int64 VAT_RR = 2;
        public const Int64 WEW = 3;
    }

    internal class JPKSloODS
    {
        public const Int64 RO = 1;
        public const Int64 WEW = 2;
        public const Int64 FP = 3;
    }

    internal class JPKSloODP
    {
        public const Int64 MPP = 13;
    }
}
