// SIMULN's window layout, which no piece holds (040_MELROVAN.md, gap (c) 7): SIMULN.8.cs declares the controls and
// the other pieces their handlers. Batch B1 writes InitializeComponent (the controls placed and their handlers
// wired); until then it is a placeholder.
using System;

namespace MELROVAN
{
    public partial class SIMULN
    {
        private void InitializeComponent() { throw new NotImplementedException(); }
    }
}
