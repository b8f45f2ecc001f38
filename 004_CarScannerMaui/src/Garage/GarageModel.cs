/*
 * Keeps the in-memory list of garage cars in step with the database and manages each car's
 * graphics stats, which are cached as JSON files named cargs_{ID}.pgs in the app data folder. Load
 * rebuilds Cars from the database in database order. That lets index-based methods such as
 * SelectCarFromCurrent and CorrectSelectionEquipmentModel use a database position as an index into
 * Cars. Selection lives in each car's IsSelected flag, kept by the CurrentCar setter,
 * DeleteCurrentCar and CorrectCarSelection. Consumption figures are written as JSON strings into
 * each car's Circuits and pushed to both the database and the listed cars.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.Json;
using System.Threading.Tasks;

namespace CarScannerMaui.Garage;

public partial class GarageModel : INotifyPropertyChanged
{
	public ObservableCollection<MyCar> Cars { get; private set; }
	private MyCar _CurrentCar;
	/// <summary>
	/// Write-only. It gives the profile a ProfileCar copy, creating the profile if needed, and sets
	/// IsSelected only on entries equal to value by ==. Passing null clears the profile car and
	/// deselects every car.
	/// </summary>
	public MyCar CurrentCar { set
		{
			_CurrentCar = value;
			Profile.CurrentProfile ??= new Profile();
			Profile.CurrentProfile.Car = value is null ? null : new ProfileCar(value);
			foreach (MyCar car in Cars)
			{
				if (car == value)
					car.IsSelected = true;
				else
					car.IsSelected = false;
			}
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	public GarageModel()
	{
		Cars = new ObservableCollection<MyCar>();
	}

	public async Task<Tuple<bool, string>> AddNewCar(string carName, int year)
	{
		var carLight = new MyCar() { Name = carName, Year=year, Description="From " + year.ToString() };
		return await AddNewCar(carLight);
	}

	public async Task<Tuple<bool, string>> AddNewCar(MyCar carLight)
	{
		// The database call returns the stored car, whose ID names the graphics file, so
		// CreateGraphics must run after it. The result is always success.
		carLight = await database.database.add_new_car(carLight);

		var car = new MyCar(carLight);
		car.StartupRead = false;
		await CreateGraphics(car);
		Save();
		Cars.Add(car);
		return new Tuple<bool, string>(true, "");
	}

	public async Task<string> DeleteCurrentCar()
	{
		// search in DB
		var old_car = await database.database.get_last_selected_car();
		if(old_car is not null)
		{
		    await database.database.delete_car(old_car);
			// and in cars
			if (old_car.IsSelected)
			{
				old_car.IsSelected = false;
                // The list entry is matched by name, description and year rather than ID, and only
                // the first match is removed. If the database copy was not marked selected,
                // nothing is removed from Cars.
                foreach (var c in Cars)
                {
					bool is_name_corr = old_car.Name == c.Name;
					bool is_desc_corr = old_car.Description == c.Description;
					bool is_year_corr = old_car.Year == c.Year;
					if (is_name_corr && is_desc_corr && is_year_corr)
                    {
						Cars.Remove(c);
						break;
                    }
                }
			}
			// With the deleted car gone, CorrectCarSelection selects the last car when none is
			// selected, so the message can name the new selection.
			await CorrectCarSelection();
			bool IsAnyCarSelected = false;
			string car_name = "";
            foreach (var car in Cars)
            {
				if(car.IsSelected) 
				{ 
					IsAnyCarSelected = true;
					car_name = car.Name;
					break;
				}
            }

            string res = $"The car {old_car.Name} has been deleted";
			if(IsAnyCarSelected && Cars.Count > 0) 
				res += Environment.NewLine +
                    $"The car {car_name} has been selected";
            return res;
		}
		return "";
	}

	async Task<bool> LoadGraphics()
	{
		try
		{
			foreach (var car in Cars)
			{
				string pgs_file_name = @$"cargs_{car.ID.ToString()}.pgs";
				string file_path = $@"{FileSystem.AppDataDirectory}/{pgs_file_name}";
				// A missing file is regenerated and the new stats are attached to the car. An
				// existing file is read only when the car has no stats yet and no load is under
				// way.
				if (!File.Exists(file_path))
				{
					var gResult = await CreateGraphics(car);
					if (gResult.Item1 == false)
						return false;
				}
				else
				{
					if (car.Graphics is not null) // already loaded in CreateGraphics call
						continue;
					if (car.graphics_is_loading)
						continue;
					var textFile = File.OpenRead(file_path);
					// The flag is set before the await, so a second LoadGraphics call reaching
					// this car meanwhile skips it.
					car.graphics_is_loading = true;
					var carStats = await JsonSerializer.DeserializeAsync<CarStatsLight>(textFile);
					if (carStats is not null)
						car.Graphics = new CarStats(carStats);
					car.graphics_is_loading = false;
					textFile.Close();
				}
			}
		}
		catch (Exception ex)
		{
			// Any exception, including a failed deserialize, makes the whole load report false,
			// even for cars already processed.
			return false;
		}
		return true;
	}

	public async Task<string?> Load()
	{
		try
		{
			// ReadCarsFromDB syncs Cars by ID, but Cars is then cleared and rebuilt from a fresh
			// query. Cars therefore ends in database order with new MyCar instances.
			await ReadCarsFromDB();
			Cars.Clear();
			var result = await database.database.get_cars();
			// Startup-read is cleared on the first database car before the list is filled.
			await SetStartupRead(false);
			foreach(var car in result)
				Cars.Add(new MyCar(car));
			if (result.Count == 0)
				return "";
			return "";
		}
		catch (Exception ex)
		{
			// Exceptions come back as text instead of being thrown. Success returns an empty
			// string whether or not any car exists.
			return ex.ToString();
		}
	}

	public async Task<bool> IsStartupRead()
	{
		var result = await database.database.get_cars();
		// The startup flag is kept on the first database car only.
		if(result.Count > 0)
			return result.FirstOrDefault()!.StartupRead;
		return false;
	}

	public async Task<bool> SetStartupRead(bool new_value)
	{
		var result = await database.database.get_cars();
		if (result.Count == 0)
			return false;
		var selected_car = result.FirstOrDefault();
		selected_car!.StartupRead = new_value;
		await database.database.update_car(selected_car!);
		return true;
	}

	public async Task<int> SelectCarFromCurrent()
	{
		List<MyCar> cars_loaded = await database.database.get_cars();

		// Returns the database position of the first selected car, or 0 when none is. For example,
		// with cars A, B (selected) and C it returns 1. Graphics are loaded before returning, and
		// their success is not reported.
		int index = 0;
		int index_selected = 0;
		string equipement_found = "";
		foreach (var currentCar in cars_loaded)
		{
			if (currentCar.IsSelected == true)
			{
				index_selected = index;
				equipement_found = currentCar.Equipement;
				break;
			}
			index++;
		}

		bool graphics = await LoadGraphics();
		return index_selected;
	}

    public async Task<string> CorrectSelectionEquipmentModel(bool imperial)
    {
		await Load();
        int index = await SelectCarFromCurrent();

		// The equipment snapshot is taken before the loop and the reloads, and the lambdas below
		// read it whenever they are evaluated.
		Equipment vehicleEquipment = new Equipment(Equipment.car_equipment_final);
		foreach (var car in Cars)
		{
			var equipment = new Equipment(car.Equipement);
			// Each car's stored equipment is normalized. The best drag test becomes Test60Mi, and
			// a divergence tolerance other than 0.25 or 1.0 becomes 0.25, so 0.5 turns into 0.25
			// while 1.0 stays.
			if (equipment.DragResult.best_test != TestCarSpeedRange.Test60Mi)
			{
				equipment.DragResult.best_test = TestCarSpeedRange.Test60Mi;
				car.Equipement = equipment.Stringify();
			}

			if (equipment.DivergenceTolerance != 0.25 && equipment.DivergenceTolerance != 1.0)
			{
				equipment.DivergenceTolerance = 0.25;
				car.Equipement = equipment.Stringify();
			}
		}
		Save();
		// Reloading after Save rebuilds Cars, so the gauge setup below targets the fresh
		// instances, with index taken from database order.
		await Load();
		await LoadGraphics();
        Cars[index].Graphics!.VisualOdoMph.Metric = !imperial;
        // The gauge limit is 85 in imperial mode and 140 in metric. The lambdas capture index and
        // read Cars when called, so they use whatever Cars holds then. With no cars, Cars[index]
        // throws.
        Cars[index].Graphics!.VisualOdoMph.SetLimit(imperial ? 85f : 140f);
        Cars[index].Graphics!.VisualOdoMph.AssignWhenConnected_ValueFrom(() => vehicleEquipment.Odo.Mph.FormatWithUnit(Cars[index].Graphics!.VisualOdoMph.Metric ? UnitConstants.km : UnitConstants.mi));
        Cars[index].Graphics!.PhysicalOdoMph.Metric = !imperial;
        Cars[index].Graphics!.PhysicalOdoMph.SetLimit(imperial ? 85f : 140f);
        Cars[index].Graphics!.PhysicalOdoMph.AssignWhenConnected_ValueFrom(() => vehicleEquipment.Odo.Mph.FormatWithUnit(Cars[index].Graphics!.PhysicalOdoMph.Metric ? UnitConstants.km : UnitConstants.mi));
        Save();
		return "";
    }

    public async Task<string?> CorrectSelection()
	{
		await Load();
		try
		{
			await SelectCarFromCurrent();

			// Replaces the shared final equipment with a new Equipment built from it, before
			// settings are reloaded.
			Equipment.car_equipment_final = new Equipment(Equipment.car_equipment_final);
			Settings.LoadSettings();
			return null;
		}
		catch (Exception ex)
		{
			return ex.ToString();
		}
	}

	public async Task<bool> EnsureColorDetected()
	{
		// Colors are copied from every database car with the same name, so with duplicate names
		// the last one wins. Cars with no name match stay undetected, yet the method still returns
		// true.
		if (Cars.All(c => c.ColorDetected == true))
			return true;
		var db = await database.database.get_cars();
		foreach (var car in Cars)
		{
			if (!car.ColorDetected)
			{
				foreach (var c in db)
					if (c.Name == car.Name)
					{
						car.GeneratedColor1 = c.GeneratedColor1;
						car.GeneratedColor2 = c.GeneratedColor2;
						car.ColorDetected = true;
					}
			}
		}
		Save();
		return true;
	}

	async Task<bool> ReadCarsFromDB()
	{
		var result = await database.database.get_cars();
		// The first pass updates listed cars whose ID is in the database and adds the rest. The
		// second pass removes listed cars whose ID is gone, iterating a ToList copy because Cars
		// changes inside the loop.
		foreach(var r in result)
		{
			bool found = false;
			foreach(var c in Cars)
			{
				if (c.ID == r.ID)
				{ 
					found = true;
					UpdateCar(r, c);
				}
			}
			if(!found)
				Cars.Add(new MyCar(r));
		}
		foreach(var c in Cars.ToList())
		{
			bool found = false;
			foreach(var r in result)
			{
				if (c.ID ==r.ID)
					found = true;
			}
			if(!found)
				Cars.Remove(c);
		}
		return true;
	}

	async Task<Tuple<bool, string>> CreateGraphics(MyCar car)
	{
		try
		{
			string json_file_name = @$"cargs_{car.ID.ToString()}.pgs";
			// The file is written from a fresh CarStats. If the car already has a stats object, it
			// is reloaded in place, so existing references to it keep pointing at current data.
			var car_stats = new CarStats(car);
			await SaveToApplicationDirectory(car_stats.GetPersistentCarStats(), json_file_name);
			if (car.Graphics is null)
				car.Graphics = new CarStats(car);
			else
                car.Graphics.Load(car);
			return new Tuple<bool, string>(true, ""); ;
		} catch (Exception ex) 
		{
			return new Tuple<bool, string>(false, "CreateGraphics crashed :" + ex.ToString());
		}
	}

	async Task<bool> SaveToApplicationDirectory(CarStatsLight carStats, string fileName)
	{
		string filePath = $@"{FileSystem.AppDataDirectory}/{fileName}";

        try
        {
            // Overwrites any existing file. Failures return false instead of throwing.
            await File.WriteAllBytesAsync(filePath, JsonSerializer.SerializeToUtf8Bytes(carStats));
        }
        catch (Exception ex)
        {
			return false;
        }
		return true;
    }

    public async Task<bool> TriggerSave()
	{
		// Deleting every stats file first makes LoadGraphics regenerate each one through
		// CreateGraphics, so all cached stats are rebuilt from current car data.
		var remove_file = new Action(() =>
		{
			foreach (var car in Cars)
			{
				string pgs_file_name = @$"cargs_{car.ID.ToString()}.pgs";
				string file_path = $@"{FileSystem.AppDataDirectory}/{pgs_file_name}";

				if (File.Exists(file_path))
					File.Delete(file_path);
			}
		});

		remove_file();
		if (!await LoadGraphics())
			return false;

		return true;
	}

	bool UpdateCar(MyCar src, MyCar dest)
	{
		// Only name, year, description and selection are copied. The equipment, circuits and
		// colors of dest are left unchanged.
		dest.Name = src.Name;
		dest.Year = src.Year;
		dest.Description = src.Description;
		dest.IsSelected = src.IsSelected;
		return true;
	}

    public async Task<bool> FixConsumptionValues(double BSFC)
    {
        List<MyCar> cars_loaded = await database.database.get_cars();
		int query_index = 0;
		foreach (var car in cars_loaded)
		{
            // HP and Mass come from the shared final equipment, not from car, so every car gets
            // the same figures.
            double HP = Equipment.car_equipment_final.Torque.NM * Equipment.car_equipment_final.RPM * 0.000141414141414141;
            double Mass = Equipment.car_equipment_final.Odo.Mass;

            JsonElement all_circuits = JsonSerializer.Deserialize<JsonElement>(car.Circuits);

			float kml_highway = (float)((HP * BSFC * 0.3600) / (Consumption.c_gal_q * 7432));
			float l100_city = (float)((HP * BSFC * 0.0625) / ((Consumption.c_ICEF_GASOLINE_ENERGY / 32) * Mass));

			// Each per-100 value is 100 divided by the other figure, clamped to 1..100. A
			// kml_highway of 12.5 gives an l100_highway of 8, and a zero divisor gives infinity,
			// which clamps to 100.
			float l100_highway = (float) Math.Max(1f, Math.Min (100f, 100 / kml_highway));
			float kml_city = (float)Math.Max(1f, Math.Min(100f, 100 / l100_city));

			// InvariantCulture keeps a dot as the decimal separator in the JSON. lkm gets the
			// per-100 value and mpg the kml value, each rounded to one decimal with ties to even.
			cars_loaded[query_index].Circuits = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{{\"cir_city\":{{\"done\":true,\"lkm\":{0},\"mpg\":{1}}},\"cir_highway\":{{\"done\":true,\"lkm\":{2},\"mpg\":{3}}}}}",
                (float)Math.Round(l100_city, 1, MidpointRounding.ToEven),
                (float)Math.Round(kml_city, 1, MidpointRounding.ToEven),
                (float)Math.Round(l100_highway, 1, MidpointRounding.ToEven),
                (float)Math.Round(kml_highway, 1, MidpointRounding.ToEven));
            await WriteBackCircuits(cars_loaded[query_index]);

            query_index = query_index + 1;
		}

		this.Save();


        return true;
    }

    public async Task<bool> CleanOldConsumptionValues()
    {
        List<MyCar> cars_loaded = await database.database.get_cars();
        int query_index = 0;
        foreach (var car in cars_loaded)
        {
            // Resets both circuits to not done with zero values. The integer zeros need no culture
            // handling.
            cars_loaded[query_index].Circuits = string.Format("{{\"cir_city\":{{\"done\":false,\"lkm\":{0},\"mpg\":{1}}},\"cir_highway\":{{\"done\":false,\"lkm\":{2},\"mpg\":{3}}}}}",
                0,
                0,
                0,
                0);
            await WriteBackCircuits(cars_loaded[query_index]);

            query_index = query_index + 1;
        }

        this.Save();

        return true;
    }

    /// <summary>The edited consumption figures go to the database and to the listed car with that ID.</summary>
    async Task WriteBackCircuits(MyCar edited)
    {
        await database.database.update_car(edited);
        foreach (var c in Cars)
            if (c.ID == edited.ID)
                c.Circuits = edited.Circuits;
    }

    async Task<bool> CreateGraphicsForLoadedCar()
	{
		try
		{
			// CreateGraphics catches its own exceptions and reports through a tuple that is
			// ignored here, so a failing car does not make this return false.
			foreach (var car in Cars)
				await CreateGraphics(car);
		} catch (Exception ex) 
		{
			return false;
		}
		return true;
	}

    public async Task<int> CorrectCarSelection()
    {
        // Returns the index of the first selected car. When none is selected, the last car becomes
        // selected and its index is returned: three unselected cars lead to Cars[2] being selected
        // and 2 returned. An empty list returns 0 with nothing changed.
        if (Cars == null || Cars.Count == 0)
            return 0;

        int selected_car = 0;
        int index = 0;
        foreach (var car in Cars)
        {
            if (!car.IsSelected) { index++; continue; }

            selected_car = index;
            break;
        }
        var count = Cars.Count;
        // When no car was selected, the first loop leaves selected_car at 0. This scan then runs
        // from the start, finds nothing and stops at count.
        if (!Cars[selected_car].IsSelected)
        {
            while (selected_car < count)
            {
                if (Cars[selected_car].IsSelected) break;
                selected_car++;
            }
        }

        if(selected_car == count)
        {
            selected_car = count - 1;
            Cars[selected_car].IsSelected=true;
        }
        return selected_car;
    }
}
