/*
 * Declares an empty sealed class with no fields or methods.
 */
namespace Garvezo.WindowsCE.Units
{
  public sealed class ClassHelpersEx
  {
  }
}
