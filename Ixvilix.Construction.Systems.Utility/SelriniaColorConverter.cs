using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// Converts between RGB and HSV with every HSV component in 0..1, and tones colours by scaling
    /// saturation and value.
    /// </summary>
    public static class SelriniaColorConverter
    {
         public static Color ColorCorrectMltPly(Color color, float sEff, float vEff)
         {
            float[] colorHSv;
           
            colorHSv = ConvRGBtoHSV(color);

            // s and v stop at 1, so an sEff or vEff above 1 gives at most full saturation or value.
            colorHSv[1] = System.Math.Min(colorHSv[1]*sEff, 1f);
            colorHSv[2] = System.Math.Min(colorHSv[2]*vEff, 1f);

            return ConvHSVtoRGB(colorHSv[0],colorHSv[1],colorHSv[2]);
            
         }  //---end ColorCorrectMltPly--

         public static Color ColorCorrectScreen(Color color, float sEff, float vEff)
         {
            float[] colorHSv;
            
            colorHSv = ConvRGBtoHSV(color);
     
            // Screen style: sEff 0.5 on s=0.4 gives 1-(0.6*0.5)=0.7, moving toward full intensity;
            // a factor above 1 would push it below 0, so it stops at 0.
            colorHSv[1] = System.Math.Max(1 - ((1 - colorHSv[1])*sEff), 0f);
            colorHSv[2] = System.Math.Max(1 - ((1 - colorHSv[2])*vEff), 0f);

            return ConvHSVtoRGB(colorHSv[0], colorHSv[1], colorHSv[2]);
           
         }   //------end ColorCorrectScreen---

         public static float[]  ConvRGBtoHSV(Color color)
         {
         float h,s,v;
         float mx=0,mn=0;
         float r = color.R;
         float g = color.G;
         float b = color.B;
         r = r/255f;
         g = g/255f;
         b = b/255f;
         if (r > g)
         {
            mx = r;
         }
         else
         {
            mx = g;
         }
         if (b > mx)
         {
            mx = b;
            }

         if (r < g)
         {
            mn = r;
         }
         else
         {
            mn = g;
         }
         if (b<mn) 
         {
            mn = b;
         }
         h = mx - mn;
         
         if (h > 0){
         if (mx == r){
            h=(g - b)/h;
            if (h<0){
               h= h+6;
            }
         }
         else if(mx == g){
            h=2 + (b - r)/h;
         }
         else{
            h=4 + (r - g)/h;
            }
         }
         // With a grey input (max equal to min) h stays 0, so hue is 0.
         h = h/6f;
         s = mx - mn;
         // Black (max 0) keeps saturation 0 instead of dividing by zero.
         if(mx !=0){
         s = s/mx;
         }
         v = mx;

         float[] colorHSv = new float[3];
         colorHSv[0] = h;
         colorHSv[1] = s;
         colorHSv[2] = v;
       return colorHSv;
         }    //---end ConvRGBtoHSV---------
         
        
       public static Color ConvHSVtoRGB(float h, float s, float v)
       {
    float r = 0f;
    float g = 0f;
    float b = 0f;
    int i=0;
    float f=0;
    
    r = (v);
       g = (v);
       b = (v);
    if(s >0)
    {
          
       h = h * 6;
           // A hue of exactly 1 gives sector 6, which falls to the default case and is treated
           // like sector 0 (red).
           i = (int)h;
       f = (h-i);
       switch(i)
           {
       case 0:
        g = g*(1-s*(1-f));
        b = b*(1-s);
      break;
    case 1:
        r = r*(1-s*f);
        b = b*(1-s);
         
      break;
    case 2:
     r = r*(1-s);
         b = b*(1-s*(1-f));
        break;
    case 3:
     r = r*(1-s);
         g = g*(1-s*f);
         break;
    case 4:
     r = r*(1-s*(1-f));
         g = g*(1-s);
        break;
    case 5:
     g = g*(1-s);
         b = b*(1-s*f);
         break;
    default:
    g = g*(1-s*(1-f));
         b = b*(1-s);
         break;
      }
    }

    // Alpha is always 255, and truncation toward zero keeps 1.0 at 255. s and v are expected in
    // 0..1 (the toning methods keep them there); outside it a channel leaves 0..255 and FromArgb throws.
    return Color.FromArgb(255,(int)(r*255),(int)(g*255),(int)(b*255));
  
       } //----end ConvHSVtoRGB---

    }
}
