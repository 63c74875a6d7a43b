using System;

namespace SimpleCharting {
    public class ScaleUtility {
        
        /// <summary>
        /// Picks a start and an end ten steps apart that cover loValue..hiValue. Each pass that
        /// fails to reach hiValue grows the spread by 10% and tries a coarser step.
        /// </summary>
        public static void SetAxisRange (double loValue, double hiValue, ref double startValue, ref double endValue) {
            
 		    double length, k, n, m;
	 	    double inc, base1, bb, gm;
            double MarksPer = 1;
            bool endSearch; 

            endSearch= true;
 
  	        do {
                length= (hiValue- loValue)* MarksPer;
			    // A zero spread uses 100 instead, so Log10 stays finite.
			    if ( length == 00.0f ) length = 100;
			    gm= Math.Log10(length);
			    m= (int)(gm);
			
			    if (m > gm)
			    	m--;
			    n= m;
			    // gm is the spread scaled into [1,10). It chooses a step of 1.5 to 10 times
			    // 10^(m-1). A spread of 37 gives gm 3.7, a step of 4, and base1 4.
			    gm= length / Math.Pow(10.0f, m);
                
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
			    
                base1 = inc * Math.Pow(10, n - 1);
			    
                bb= loValue/ base1;
			    k= (int)bb;
			    
                if(bb < 0.0f)
				    k--;
			
                // A start of exactly one step is dropped to zero.
                if(k == 1)
                    k = 0;
                startValue = k * base1;
 
                // When eight steps above the start would still fall below hiValue, the start is
                // stepped down once more.
                if((k > 0) && ((startValue + 8.0f * base1) > hiValue) )
					   startValue = startValue - base1;
				
                endValue = startValue + 10.0f* base1;
                
                MarksPer = 1.1 * MarksPer;
			    endSearch= false; 
			    
                if(endValue >= hiValue) 
                    endSearch= true;            
                        
            } while(!endSearch);
        }
    }
}
