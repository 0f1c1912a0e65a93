/*
 * Converts between 8-bit RGB channels and hue, saturation and brightness, with all three HSB
 * values scaled to 0..1. ToRGB reverses ToHSB by finding which sixth of the hue circle the hue
 * falls in. Both methods are stateless and use a private half-up rounding helper.
 */
namespace Norrarel {
  public class CColor {
    public static double[] ToHSB(int r, int g, int b) {
      double[] t = new double[3];
      t[0] = t[1] = t[2] = 0.0;
      int max, min;
      if (r > g) {
        max = r;
        min = g;
      }
      else {
        max = g;
        min = r;
      }
      // If blue exceeds the current max it cannot also be below the min, so one comparison covers
      // each case.
      if (b > max)
        max = b;
      else if (b < min)
        min = b;

      int diff = max - min;

      t[2] = ((double)max) / 255.0;
      if (max == 0)
        t[1] = 0.0;
      else
        t[1] = ((double)diff) / ((double)max);

      double div;
      // A gray input has diff 0, so div stays 0 and the hue comes out as 0 instead of dividing by
      // zero.
      if (diff == 0)
        div = 0;
      else
        div = 60.0 / diff;

      if (max == r) {
        // With red largest and green below blue the raw hue is negative, so 360 degrees is added
        // before dividing by 360 to keep the result in 0..1.
        if (g < b) t[0] = (360.0 + div * (g - b)) / 360.0;
        else t[0] = (div * (g - b)) / 360.0;
      }
      else if (max == g)
        t[0] = (120 + div * (b - r)) / 360.0;
      else if (max == b)
        t[0] = (240 + div * (r - g)) / 360.0;
      else t[0] = 0.0;
      return t;
    }
    public static double[] ToRGB(double h, double s, double b) {
      double[] t = new double[3];
      t[0] = t[1] = t[2] = 0.0;

      int max = Round(b * 255);
      int min = Round((1 - s) * (b / 1) * 255);
      int inter;

      // 1530 is 6 × 255, so moving across one sixth of the hue range moves inter by exactly max
      // minus min.
      double q = ((double)(max - min)) / 255;

      if (h >= 0.0 && h <= 1.0 / 6) {
        // For example, h=0.1, s=1, b=1 gives max 255, min 0 and q 1, so inter = Round(153) and the
        // result is (255,153,0).
        inter = Round(((h - 0.0) * q) * 1530 + min);
        t[0] = max;
        t[1] = inter;
        t[2] = min;
        return t;
      }
      else if (h <= 2.0 / 6) {
        inter = Round(-((h - 1.0 / 6) * q) * 1530 + max);
        t[0] = inter;
        t[1] = max;
        t[2] = min;
        return t;
      }
      else if (h <= 3.0 / 6) {
        inter = Round(((h - 2.0 / 6) * q) * 1530 + min);
        t[0] = min;
        t[1] = max;
        t[2] = inter;
        return t;
      }
      else if (h <= 4.0 / 6) {
        inter = Round(-((h - 3.0 / 6) * q) * 1530 + max);
        t[0] = min;
        t[1] = inter;
        t[2] = max;
        return t;
      }
      else if (h <= 5.0 / 6) {
        inter = Round(((h - 4.0 / 6) * q) * 1530 + min);
        t[0] = inter;
        t[1] = min;
        t[2] = max;
        return t;
      }
      else if (h <= 6.0 / 6) {
        inter = Round(-((h - 5.0 / 6) * q) * 1530 + max);
        t[0] = max;
        t[1] = min;
        t[2] = inter;
        return t;
      }
      // A hue outside 0..1 returns black.
      t[0] = 0;
      t[1] = 0;
      t[2] = 0;
      return t;
    }

    /// <summary>
    /// For positive values this rounds half up from the first two fractional digits: 2.5 gives a=2
    /// and b=250, and 250 % 100 is 50, so the result is 3.
    /// </summary>
    private static int Round(double val) {
      int a = (int)val;
      int b = (int)(val * 100);
      if (((b % 100) >= 50)) {
        a++;
      }
      return a;
    }
  }
}
