using System;

namespace Config
{
    public class SunTimeResult
    {
        DateTime sunriseTime;
        DateTime sunsetTime;

        public SunTimeResult(DateTime sunrise, DateTime sunset)
        {
            this.sunriseTime = sunrise;
            this.sunsetTime = sunset;
        }

        public DateTime SunriseTime
        {
            get
            {
                return sunriseTime;
            }
        }
        public DateTime SunsetTime
        {
            get
            {
                return sunsetTime;
            }
        }



    }
}
