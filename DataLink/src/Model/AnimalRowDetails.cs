/*
 * Pairs one row's animal count with its recorded weight.
 */
namespace DataLink.Model
{
    public class AnimalRowDetails
    {
        public int AnimalCount { get; set; }

        public double AnimalWeight { get; set; }
    }
}
