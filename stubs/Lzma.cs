using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning;
using IntelligentPlanning.CustomControls;
using static IntelligentPlanning.ConfigurationStatus;

namespace SevenZip.Compression.LZMA
{
    public partial class Encoder { //@Encoder
        public void WriteCoderProperties(System.IO.MemoryStream p1) => throw null;
        public void Code(System.IO.Stream inStream, System.IO.Stream outStream, long inSize, long outSize, object progress) => throw null;
    }
    public partial class Decoder { //@Decoder
        public void SetDecoderProperties(byte[] p1) => throw null;
        public void Code(System.IO.Stream inStream, System.IO.Stream outStream, long inSize, long outSize, object progress) => throw null;
    }
}
