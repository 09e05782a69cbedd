/*
 * Bundles two text progress reporters and one integer progress reporter for passing together.
 */
using System;

namespace GalleTor.Domain.Models
{
    public class ProgressReport
    {
        public IProgress<string> LblStatusGeralProgress { get; set; }
        public IProgress<string> LblModuloAtualProgress { get; set; }
        public IProgress<int> ProgressGeral { get; set; }
    }
}
