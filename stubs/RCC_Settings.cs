// Small replacement for the Realistic Car Controller's RCC_Settings: the one settings object, with
// the steering choices the scripts set.
public class RCC_Settings
{
    internal static RCC_Settings instance;

    public static RCC_Settings Instance => instance ??= new RCC_Settings();

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
