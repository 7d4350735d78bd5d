// Stand-in for the Amib.Threading namespace of the control processor's runtime (not rebuilt here):
// the SOLRENIX module names it in a using directive and calls nothing in it.
namespace Amib.Threading { }
