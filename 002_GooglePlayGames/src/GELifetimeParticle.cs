/// <summary>
/// CheckTime hides this child once the shared timer passes lifeTime, and returns true only while
/// the child is still shown.
/// </summary>
public class GELifetimeParticle : AObject
{
    public float lifeTime;

    public bool CheckTime(float timer)
    {
        if(show)
        {
            if (timer > lifeTime)
            {
                show = false;
                return false;
            }
            return true;
        }
        return false;
    }

    public void Init(float time)
    {
        lifeTime = time;
        show = true;
    }
}
