/*
 * Sizes a projectile's trail and bullet from its damage through three curves, then fades the
 * trail's width and colors after a hit. Start subscribes Hit to the ProjectileHit found above
 * UnparentAndFollow's target rather than above this object.
 */
using UnityEngine;
using UnityEngine.Events;

public class BulletTrail : MonoBehaviour
{
	private void Start()
	{
		this.trailRenderer = base.GetComponent<TrailRenderer>();
		ProjectileHit projectileHit = base.GetComponent<UnparentAndFollow>().target.GetComponentInParent<ProjectileHit>();
		projectileHit.hitAction += this.Hit;
		this.bulletSizeMultiplier = this.damageToBulletSizeMultiplierCurve.Evaluate(projectileHit.damage);
		this.startWidth = this.damageToWidthCurve.Evaluate(projectileHit.damage);
		this.time = this.damageToTimeCurve.Evaluate(projectileHit.damage);
		this.trailRenderer.startWidth = this.startWidth;
		if (this.bullet)
		{
			// The bullet's scale is this object's scale multiplied by the curve value on every
			// axis.
			this.bullet.transform.localScale = new Vector3(base.transform.localScale.x * this.bulletSizeMultiplier, base.transform.localScale.y * this.bulletSizeMultiplier, base.transform.localScale.z * this.bulletSizeMultiplier);
		}
	}

	private void OnEnable()
	{
		this.counter = 0f;
	}

	public void Hit(RaycastHit hit)
	{
		this.go = true;
		this.hitEvent.Invoke();
	}

	private void Update()
	{
		// minTime counts down every frame, even before a hit, so a hit that comes after it expires
		// starts the fade at once.
		this.minTime -= Time.deltaTime;
		if (this.minTime > 0f)
		{
			return;
		}
		if (!this.go)
		{
			return;
		}
		// counter goes from 0 to 1 over time seconds; for example, with time 2 at 60 fps it adds
		// about 0.0083 per frame. OnEnable resets it.
		this.counter += Time.deltaTime / this.time;
		this.trailRenderer.widthMultiplier = this.curve.Evaluate(this.counter) * this.startWidth;
		this.trailRenderer.startColor = this.gradient.Evaluate(this.counter);
		this.trailRenderer.endColor = this.gradient2.Evaluate(this.counter);
	}

	private TrailRenderer trailRenderer;

	public Gradient gradient;

	public Gradient gradient2;

	public AnimationCurve curve;

	public float minTime;

	public float time = 2f;

	private bool go;

	private float startWidth;

	private float bulletSizeMultiplier;

	public AnimationCurve damageToWidthCurve;

	public AnimationCurve damageToTimeCurve;

	public AnimationCurve damageToBulletSizeMultiplierCurve;

	public GameObject bullet;

	public UnityEvent hitEvent;

	private float counter;
}
