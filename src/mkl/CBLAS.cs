using System.Runtime.InteropServices;


namespace mkl
{
  /// <summary>
  /// This class contains methods that wrap the calls to the C++ implementation of the CBLAS API.
  /// </summary>
  public sealed class CBLAS_GELS
  {
    // Private constructor for static class
    private CBLAS_GELS()
    {
    }

    /// <summary>
    /// Thin wrapper over LAPACKE_dgelsd; a, b and s are modified in place, and b receives the
    /// solution.
    /// </summary>
    public static int dgelsd(int matrix_order, int m, int n, int nrhs,
                                    [Out, In] double[] a, int lda,
                                    [Out, In] double[] b, int ldb,
                                    [Out, In] double[] s, double rcond, ref int rank)
    {
        return CBLASNative.LAPACKE_dgelsd(matrix_order, m, n, nrhs,
                                        a, lda,
                                        b, ldb,
                                        s, rcond, ref rank);
    }
  }
  #region CBLASNative
  /// <summary>
  /// This is the class containing the declarations of the actual CBLAS procedures.
  /// </summary>
  internal sealed class CBLASNative
  {
      /// <summary>
      /// Resolved at run time, so the library must be on the load path.
      /// </summary>
      private const string CBLAS_LIBRARYNAME = "mkl_rt";

    private CBLASNative()
    {
    }

    /// <summary>
    /// Cdecl with exact spelling to match the exported C symbol.
    /// </summary>
    [DllImport(CBLAS_LIBRARYNAME, EntryPoint = "LAPACKE_dgelsd", ExactSpelling = true, CallingConvention = CallingConvention.Cdecl)]
    internal static extern int LAPACKE_dgelsd(int matrix_order, int m, int n, int nrhs,
                                                        [Out, In] double[] a, int lda,
                                                        [Out, In] double[] b, int ldb,
                                                        [Out, In] double[] s, double rcond, ref int rank);
  }
  #endregion
}
