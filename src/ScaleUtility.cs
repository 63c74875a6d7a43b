using System;

namespace SimpleCharting {
    public class ScaleUtility {
        
        /// <summary>
        /// Picks a start and an end ten steps apart that cover loValue..hiValue. Each pass that
        /// fails to reach hiValue grows the spread by 10% and tries a coarser step.
        /// </summary>
        public static void SetAxisRange (double loValue, double hiValue, ref double startValue, ref double endValue) {
            
 		    double length, k, m;
	 	    double inc, step, bb, gm;
            double spreadFactor = 1;
            bool endSearch; 

            endSearch= true;
 
  	        do {
                length= (hiValue- loValue)* spreadFactor;
			    // A zero spread uses 100 instead, so Log10 stays finite.
			    if ( length == 0 ) length = 100;
			    gm= Math.Log10(length);
			    m= (int)(gm);
			
			    if (m > gm)
			    	m--;
			    // gm is the spread scaled into [1,10). It chooses a step of 1.5 to 10 times
			    // 10^(m-1). A spread of 37 gives gm 3.7 and a step of 4.
			    gm= length / Math.Pow(10.0, m);
                
			    inc = 1.5;

			    if(gm > 1.5)
			        inc = 2.0;
			    if(gm > 2.0)
                    inc = 2.5;
			    if(gm > 2.5)
                    inc = 4.0;
			    if(gm > 4.0)
                    inc = 5.0;
			    if(gm > 5.0)
                    inc = 7.5;
			    if(gm > 7.5)
                    inc = 8.0;
			    if(gm > 8.0)
                    inc = 10.0;
			    
                step = inc * Math.Pow(10, m - 1);
			    
                bb= loValue/ step;
			    k= (int)bb;
			    
                if(bb < 0)
				    k--;
			
                // A start of exactly one step is dropped to zero.
                if(k == 1)
                    k = 0;
                startValue = k * step;
 
                // When eight steps above the start already pass hiValue, the start is stepped down
                // once more.
                if((k > 0) && ((startValue + 8 * step) > hiValue) )
					   startValue = startValue - step;
				
                endValue = startValue + 10 * step;
                
                spreadFactor = 1.1 * spreadFactor;
			    endSearch= false; 
			    
                if(endValue >= hiValue) 
                    endSearch= true;            
                        
            } while(!endSearch);
        }
    }
}
