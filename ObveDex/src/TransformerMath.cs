/*
 * Computes ratio and phase-angle error limits for current and potential transformers and checks
 * measured errors against them. Each limit starts from ratedAccuracy times transformerErrorLimits.
 * The Bounds methods turn that into lower and upper edges, the Valid methods test a value against
 * those edges inclusively, and the Parallelogram methods return both pairs.
 */
using System;

namespace ObveDex
{
   public static class TransformerMath
   {
      public static double GetRatioErrorLimitAccuracy(double ratedAccuracy, double transformerErrorLimits)
      {
         return ratedAccuracy * transformerErrorLimits;
      }
      public static double GetCTPhaseErrorLimitAccuracy(double ratedAccuracy, double transformerErrorLimits)
      {
         // With ratedAccuracy 0.3 and limits 1 this gives 31.67 * 0.003 / 0.006, about 15.84.
         return 31.670000076293945 * (ratedAccuracy * 0.009999999776482582) / 0.006000000052154064 * transformerErrorLimits;
      }
      public static double GetPTPhaseErrorLimitAccuracy(double ratedAccuracy, double transformerErrorLimits)
      {
         // Half the ratio limit divided by 0.3: inputs 0.3 and 1 give 0.15 / 0.3 = 0.5.
         return (GetRatioErrorLimitAccuracy(ratedAccuracy, transformerErrorLimits) * 0.5) / (0.30000001192092896);
      }
      public static bool RatioValid(double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         if (System.Math.Abs(ratioError) > GetRatioErrorLimitAccuracy(ratedAccuracy, transformerErrorLimits))
            return false;

         return true;
      }
      public static void RatioBounds(out double upper, out double lower, double ratedAccuracy, double transformerErrorLimits)
      {
         var limit = GetRatioErrorLimitAccuracy(ratedAccuracy, transformerErrorLimits);
         upper = +limit;
         lower = -limit;
      }
      public static void CTPhaseBounds(out double upper, out double lower, double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         var angle_limit = GetCTPhaseErrorLimitAccuracy(ratedAccuracy, transformerErrorLimits);
         var ratio_limit = GetRatioErrorLimitAccuracy(ratedAccuracy, transformerErrorLimits);
         // Only reached when the angle limit is also zero, since both are products of the same
         // inputs; the substitute avoids dividing by zero and yields bounds of 0.
         if (ratio_limit == 0)
         {
            ratio_limit = 1;
         }
         // The window follows ratioError: with 0.3, 1 and ratioError 0 the bounds are about ±7.92,
         // while ratioError 0.1 moves them to about -5.28 and 10.56.
         lower = (((ratioError - ratio_limit) / (100.0)) * 50.00 * angle_limit) / (ratio_limit);
         upper = (((ratioError + ratio_limit) / (100.0)) * 50.00 * angle_limit) / (ratio_limit);
      }
      public static void CTParallelogramBounds(out double left, out double right, out double top, out double bottom, double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         // The upper ratio bound goes to right and the lower to left; the phase bounds fill top
         // and bottom.
         ObveDex.TransformerMath.RatioBounds(out right, out left, ratedAccuracy, transformerErrorLimits);
         ObveDex.TransformerMath.CTPhaseBounds(out top, out bottom, ratioError, ratedAccuracy, transformerErrorLimits);
      }
      public static bool CTPhaseValid(double errorDegrees, double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         CTPhaseBounds(out var upper, out var lower, ratioError, ratedAccuracy, transformerErrorLimits);
         // Degrees become minutes here, so the CT phase bounds are compared in minutes.
         errorDegrees *= 60;
         if (errorDegrees < lower || errorDegrees > upper)
            return false;

         return true;
      }
      public static void PTPhaseBounds(out double upper, out double lower, double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         var percentError = ratioError / 100.00;
         var limit = (GetRatioErrorLimitAccuracy(ratedAccuracy, transformerErrorLimits) / 100.0);
         // Both terms are divided by 60 below; with 0.3, 1 and ratioError 0 this gives upper 0.13
         // and lower -0.13, and a positive ratioError lowers both edges by the same amount.
         var phaseAccuracy = 2600 * ((limit - percentError));
         var uncertainty = 2600 * limit * 2.0;
         uncertainty /= 60;
         phaseAccuracy /= 60;
         lower = phaseAccuracy - uncertainty;
         upper = phaseAccuracy;
      }
      public static bool PTPhaseValid(double errorDegrees, double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         PTPhaseBounds(out var upper, out var lower, ratioError, ratedAccuracy, transformerErrorLimits);
         // errorDegrees is compared as given, unlike CTPhaseValid, which scales it by 60 first.
         if (errorDegrees < lower || errorDegrees > upper)
            return false;

         return true;
      }
      public static void PTParallelogramBounds(out double left, out double right, out double top, out double bottom, double ratioError, double ratedAccuracy, double transformerErrorLimits)
      {
         ObveDex.TransformerMath.RatioBounds(out right, out left, ratedAccuracy, transformerErrorLimits);
         ObveDex.TransformerMath.PTPhaseBounds(out top, out bottom, ratioError, ratedAccuracy, transformerErrorLimits);
      }
   }
}
