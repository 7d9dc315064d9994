/// <summary>
/// Hides each GELifetimeParticle child once its own lifetime, set from lifeTime.random on reset,
/// has passed since that reset. UpdateComponent reports true while any particle is still shown.
/// Children are found once and cached, so children added later are ignored.
/// </summary>
public class GELifetimeComponent : GEComponent
{
    public Interval lifeTime;

    float timer;
    GELifetimeParticle[] particlesCache;

    GELifetimeParticle[] particles
    {
        get
        {
            if (particlesCache == null)
            {
                particlesCache = GetComponentsInChildren<GELifetimeParticle>();
            }
            return particlesCache;
        }
    }

    public override void ResetComponent()
    {
        timer = 0f;
        for(int i = 0; i < particles.Length; i++)
        {
            particles[i].Init(lifeTime.random);
        }
    }

    public override bool UpdateComponent(float deltaTime)
    {
        timer += deltaTime;

        int counter = 0;

        for (int i = 0; i < particles.Length; i++)
        {
            if(particles[i].CheckTime(timer))
            {
                counter++;
            }
        }

        return counter > 0;
    }
}
